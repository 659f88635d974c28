using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace dalsavan
{
    partial class Processing
    {
        /// <summary>
        /// This function extracts 1D profile from 2D image (e2ds) by optimal extraction,
        /// using the method 4 fo Horne 1986.
        /// Inputs :  p is the input 2D image
        ///           p2 is an unbinned image, used for the computations
        ///           profil is the output extracted spectrum
        ///           lmin is the lower end of the extraction
        ///           lmax is the higher end of the extraction
        /// Reference : Horne K. 1986, PASP 98 609-617
        /// </summary>
        /// <param name="p">The input 2D image</param>
        /// <param name="p2">The input unbinned 2D image</param>
        /// <param name="profil">The extracted spectrum</param>
        /// <param name="lmin">The low end of the extraction</param>
        /// <param name="lmax">The high end of the extraction</param>
        /// <returns>True if the extraction has been done, false if an error occured (wrong values of lmin or lmax)</returns>
        public bool l_opt4(IMAGE p, IMAGE p2, ref Double[] profil, int lmin, int lmax)
        {

            int i, L, j, j2, i2;
            Double P, S0, S, Ri, Temp;

            // Pixels are stored row by row: pic[j * imax + i] is column i of row j. i indexes the
            // output spectrum, and j runs over the rows summed across the band.
            int imax = p.imax;
            int jmax = p.jmax;

            int W = 3;
            int[] VecTemp = new int[2 * W + 1]; //Vecteur temporaire utilisé pour le median 

            Double Rn = 4.3; //Bruit de lecture CCD ADU;

            Double rms_coef = 0.255;
            Double rejection_coefficient = 5.0;

            int j_tmp;
            if (lmax < lmin)
            {
                j_tmp = lmax;
                lmax = lmin;
                lmin = j_tmp;
            }
            // lmin and lmax are 1-based inclusive row numbers, swapped if reversed. The band must
            // lie within 1..jmax and span at least five rows (lmax - lmin ≥ 4). For lmin 10 and
            // lmax 14, 0-based rows 9 to 13 are read.
            if ((lmax > jmax) || (lmin < 1) || ((lmax - lmin) < 4))
            {
                // L'erreur est ici dans les valeurs de lmin et lmax :
                MessageBox.Show("ERREUR : erreur interne dans L_OPT");
                return false;
            }

            Double[] last1 = new Double [imax];
            Double[] Col = new Double[lmax - lmin + 1];
            Double[] Variance = new Double[lmax - lmin + 1];
            int[] validity = new int[lmax - lmin + 1];

            //Premières colonnes :
            for (i = 0; i < W; i++)
            {
                // The first and last W columns have no full median window. Their profile is the
                // single p2 column, clipped at zero and scaled to sum 1, and the flux is the
                // unweighted fit ΣR·D / ΣR². With profile (0.25, 0.5, 0.25) and data (100, 200,
                // 100): 150 / 0.375 = 400, the same as the band sum.
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    Col[j2] = p2.pic[j * imax + i];
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (Col[j2] < 0)
                        Col[j2] = 0.0;
                    S0 = S0 + Col[j2];
                    j2++;
                }
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    // If every value in the band is zero or negative, S0 is 0 and every Col
                    // becomes NaN. The IsNaN test below then sets this column to 0.
                    Col[j2] = Col[j2] / S0;
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    S0 = S0 + (Col[j2] * Col[j2]);
                    j2++;
                }
                S = S0;
                P = 0.0;

                if (S != 0 && !Double.IsNaN(S))
                {
                    j2 = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        Temp = p.pic[j * imax + i];
                        Ri = Col[j2];
                        P = P + (Ri * Temp);
                        j2++;
                    }
                    last1[i] = P / S;
                }
                else
                    last1[i] = 0.0;
            }

            //Dernières colonnes :
            for (i = imax - W; i < imax; i++)
            {
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    Col[j2] = p2.pic[j * imax + i];
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (Col[j2] < 0)
                        Col[j2] = 0.0;
                    S0 = S0 + Col[j2];
                    j2++;
                }
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    Col[j2] = Col[j2] / S0;
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    S0 = S0 + (Col[j2] * Col[j2]);
                    j2++;
                }
                S = S0;
                P = 0.0;
                if (S != 0 && !Double.IsNaN(S))
                {
                    j2 = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        Temp = p.pic[j * imax + i];
                        Ri = Col[j2];
                        P = P + (Ri * Temp);
                        j2++;
                    }
                    last1[i] = P / S;
                }
                else
                    last1[i] = 0.0;
            }

            //Les colonnes "centrales"
            Double last2 = 0.0;
            // Keeps i-W ≥ 0 and i+W ≤ imax-1, so the median window never leaves the row.
            i = W;
            while (i < imax - W)
            {
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                { //Initialisation à "1" de la validité des pixels :
                    // Flags are reset for each column, so rejections never carry over to the next
                    // column.
                    validity[j2] = 1;
                    j2++;
                }

                for (j = 0; j < 3; j++)
                { // "3" iterations pour la première passe.
                    P = 0.0;
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        int i3 = 0;
                        for (i2 = -W; i2 <= W; i2++)
                        {
                            VecTemp[i3] = p2.pic[L * imax + i + i2];
                            i3++;
                        }
                        // Median of p2 over columns i-W to i+W, row by row, so one hot pixel does
                        // not shape the profile.
                        Col[j2] = hmedian(ref VecTemp);//mediane
                        j2++;
                    }
                    //Normalisation de la colonne :
                    S0 = 0.0;
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        if (Col[j2] < 0) Col[j2] = 0.0;
                        S0 = S0 + Col[j2];
                        j2++;
                    }
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        Col[j2] = Col[j2] / S0;
                        j2++;
                    }
                    if (j == 0)
                    { //Evaluation de la valeur absolue du signal :
                        j2 = 0;
                        last2 = 0.0;
                        for (L = lmin - 1; L < lmax; L++)
                        {
                            // On the first pass only, the plain band sum stands in for the flux in
                            // the variance model. Later passes reuse the optimal estimate from the
                            // pass before.
                            last2 = last2 + p.pic[L * imax + i];
                            j2++;
                        }
                    }

                    //On calcule la variance liée à la photonique + bruit de lecture
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        // Photon term profile × flux × rms_coef plus read noise Rn² = 18.49. With
                        // profile 0.2 and flux 1000: 0.2 × 1000 × 0.255 + 18.49 = 69.49.
                        Variance[j2] = Math.Abs(Col[j2] * last2 * rms_coef) + (Math.Pow(Rn, 2.0));
                        j2++;
                    }
                    S0 = 0.0;
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        // validity multiplies the weights, so a pixel rejected in one pass drops
                        // out of S and P in the following passes. One pixel at most is flagged per
                        // pass, and a flag set in the third pass no longer changes last1[i]. So at
                        // most two rejections affect a column.
                        S0 = S0 + (validity[j2] * Col[j2] * Col[j2] / Variance[j2]);
                        j2++;
                    }
                    S = S0;
                    P = 0.0;

                    if (S != 0 && !Double.IsNaN(S))
                    {
                        j2 = 0;
                        for (L = lmin - 1; L < lmax; L++)
                        {
                            Temp = validity[j2] * Col[j2] * p.pic[L * imax + i] / Variance[j2];
                            P = P + Temp;
                            j2++;
                        }
                        // last2 carries the new flux into the variance and rejection of the next
                        // pass.
                        last1[i] = last2 = P / S;
                    }
                    else
                        last1[i] = last2 = 0;

                    //Rejets
                    j2 = 0;
                    // Starts just below zero, so the first pixel that passes the threshold test
                    // always becomes the candidate.
                    Double tmp = -0.0000000001;
                    int indice = -1;
                    for (L = lmin - 1; L < lmax; L++)
                    { //Cherche le pixel qui dévie du modéle le plus fortement :
                        // The residual is scaled by rms_coef and squared, then compared with
                        // rejection_coefficient² = 25 times the variance. Of all pixels past that
                        // limit, only the largest deviant is flagged in this pass. Pixels flagged
                        // earlier are skipped.
                        if (validity[j2] == 1 && Math.Pow((p.pic[L * imax + i] - last2 * Col[j2]) * rms_coef, 2.0) > (rejection_coefficient * rejection_coefficient * Variance[j2]))
                        {
                            if (Math.Pow((p.pic[L * imax + i] - last2 * Col[j2]) * rms_coef, 2.0) > tmp)
                            {
                                tmp = Math.Pow((p.pic[L * imax + i] - last2 * Col[j2]) * rms_coef, 2);
                                indice = j2;
                            }
                        }
                        j2++;
                    }

                    if (indice != -1)
                        validity[indice] = 0; // on rejete avant de refaire une nouvelle iteration...
                }
                i++;
            }

            //Résultat final : (le profil)
            for (i = 0; i < imax; i++)
            {
                // profil must hold at least imax values. It is filled in place, not reallocated.
                profil[i] = last1[i];
            }

            return true;
        }

        /// <summary>
        /// Follows l_opt4 but with W = 2 (5-column medians), its own noise figures and a rejection
        /// threshold coef from the caller. The profile comes from medians of p2 and the flux from
        /// p, and each detected outlier is overwritten in p. Returns false, after a message box,
        /// when the band is out of range or narrower than five rows.
        /// </summary>
        public bool l_opt5(IMAGE p, IMAGE p2, ref Double[] profil, int lmin, int lmax, double coef)
        {
            int i, L, j, j2, i2;
            Double P, S0, S, Ri, Temp;

            int imax = p.imax;
            int jmax = p.jmax;

            int W = 2;
            int[] VecTemp = new int[2 * W + 1]; //Vecteur temporaire utilisé pour le median 
            int[] VecTemp2 = new int[2 * W + 1]; //Vecteur temporaire utilisé pour le median

            Double Rn = 1.7; //Bruit de lecture CCD electrons;

            Double rms_coef = 0.376; //Gain camera mesuré a 3 électrons par ADU

            int j_tmp;
            if (lmax < lmin)
            {
                j_tmp = lmax;
                lmax = lmin;
                lmin = j_tmp;
            }
            if ((lmax > jmax) || (lmin < 1) || ((lmax - lmin) < 4))
            {
                // L'erreur est ici dans les valeurs de lmin et lmax :
                MessageBox.Show("ERREUR : erreur interne dans L_OPT");
                return false;
            }

            Double[] last1 = new Double [imax];
            Double[] Col = new Double[lmax - lmin + 1];
            Double[] Col2 = new Double[lmax - lmin + 1];
            Double[] Variance = new Double[lmax - lmin + 1];
            int[] validity = new int[lmax - lmin + 1];

            //Deux premières colonnes :
            for (i = 0; i < W; i++)
            {
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {//Prise en compte de la largeur de la colonne en fonction du profil d'illumination
                    Col2[j2] = p2.pic[j * imax + i];
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (Col2[j2] < 0)
                        Col2[j2] = 0.0;
                    S0 = S0 + Col2[j2];
                    j2++;
                }
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    Col2[j2] = Col2[j2] / S0;
                    j2++;

                }

                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    S0 = S0 + (Col2[j2] * Col2[j2]);
                    j2++;
                }
                S = S0;
                P = 0.0;

                if (S != 0 && !Double.IsNaN(S))
                {
                    j2 = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        Temp = p.pic[j * imax + i];
                        Ri = Col2[j2];
                        P = P + (Ri * Temp);
                        j2++;
                    }
                    last1[i] = P / S;
                }
                else
                    last1[i] = 0.0;
            }

            //Deux dernières colonnes :
            for (i = imax - W; i < imax; i++)
            {
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {//Prise en compte de la largeur de la colonne en fonction du profil d'illumination
                    Col2[j2] = p2.pic[j * imax + i];
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (Col2[j2] < 0)
                        Col2[j2] = 0.0;
                    S0 = S0 + Col2[j2];
                    j2++;
                }
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    Col2[j2] = Col2[j2] / S0;
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    S0 = S0 + (Col2[j2] * Col2[j2]);
                    j2++;
                }
                S = S0;
                P = 0.0;
                if (S != 0 && !Double.IsNaN(S))
                {
                    j2 = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        Temp = p.pic[j * imax + i];
                        Ri = Col2[j2];
                        P = P + (Ri * Temp);
                        j2++;
                    }
                    last1[i] = P / S;
                }
                else
                    last1[i] = 0.0;
            }

            //Les colonnes "centrales"
            Double last2 = 0.0;
            i = W;
            while (i < imax - W)
            {
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                { //Initialisation à "1" de la validité des pixels :
                    validity[j2] = 1;
                    j2++;
                }

                for (j = 0; j < 3; j++)
                {
                    P = 0.0;
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        int i3 = 0;
                        for (i2 = -W; i2 <= W; i2++)
                        {
                            // Col is the median of the data image p and is used only for
                            // replacement values. Col2 is the median of p2 and serves as the
                            // profile.
                            VecTemp[i3] = p.pic[L * imax + i + i2];
                            VecTemp2[i3] = p2.pic[L * imax + i + i2];
                            i3++;
                        }
                        Col[j2] = hmedian(ref VecTemp);//mediane
                        Col2[j2] = hmedian(ref VecTemp2);
                        j2++;
                    }

                    //Normalisation de la colonne source :
                    S0 = 0.0;
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        if (Col2[j2] < 0.0) Col2[j2] = 0.0;
                        S0 = S0 + Col2[j2];
                        j2++;
                    }
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        Col2[j2] = Col2[j2] / S0;
                        j2++;
                    }

                    if (j == 0)
                    { //Evaluation de la valeur absolue du signal :  
                        j2 = 0;
                        last2 = 0.0;
                        for (L = lmin - 1; L < lmax; L++)
                        {
                            last2 = last2 + p.pic[L * imax + i];
                            j2++;
                        }
                    }

                    //On calcule la variance liée à la photonique + bruit de lecture 
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        Variance[j2] = Math.Abs(Col2[j2] * last2 * rms_coef) + (Math.Pow(Rn, 2.0));
                        j2++;
                    }
                    S0 = 0.0;
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        // Unlike l_opt4, every pixel keeps its weight here. Rejection acts only
                        // through the value written back into p.
                        S0 = S0 + (Col2[j2] * Col2[j2] / Variance[j2]);
                        j2++;
                    }
                    S = S0;
                    P = 0.0;

                    if (S != 0 && !Double.IsNaN(S))
                    {
                        j2 = 0;
                        for (L = lmin - 1; L < lmax; L++)
                        {
                            Temp = Col2[j2] * p.pic[L * imax + i] / Variance[j2];
                            P = P + Temp;
                            j2++;
                        }
                        last1[i] = last2 = P / S;
                    }
                    else
                        last1[i] = last2 = 0.0;
                    //Rejets
                    j2 = 0;
                    Double tmp = -0.0000000001; //Epsilon pour demarrer le sigma clipping mais proche de 0
                    int index = 0;
                    int indice = -1;
                    for (L = lmin - 1; L < lmax; L++)
                    { //Cherche le pixel qui dévie du modéle le plus fortement :
                        if (validity[j2] == 1 && Math.Pow((p.pic[L * imax + i] - last2 * Col2[j2]) * rms_coef, 2.0) > (coef * coef * Variance[j2]))
                        {
                            if (Math.Pow((p.pic[L * imax + i] - last2 * Col2[j2]) * rms_coef, 2.0) > tmp)
                            {
                                tmp = Math.Pow((p.pic[L * imax + i] - last2 * Col2[j2]) * rms_coef, 2);
                                index = L * imax + i;
                                indice = j2;
                            }
                        }
                        j2++;
                    }
                    if (indice != -1)
                    {
                        //On remplace la valeur aberrante deja reperee
                        p.pic[index] = (int)(Col[indice] + 0.5);
                        validity[indice] = 0; // on rejetera avant de faire une nouvelle iteration...
                    }
                }
                i++;
            }

            //Résultat final : (le profil)
            for (i = 0; i < imax; i++)
            {
                profil[i] = last1[i];
            }
            return true;
        }

        public bool l_opt6(IMAGE p, IMAGE p2, ref Double[] profil, int lmin, int lmax, double coef, double RON, double gain)
        {
            int i, L, j, j2, i2;
            Double P, S0, S, Ri, Temp;

            int imax = p.imax;
            int jmax = p.jmax;

            // W = 12 gives 25-column medians. The 12 columns at each end have no full window and
            // take the single-column estimate instead.
            int W = 12;
            int[] VecTemp = new int[2 * W + 1]; //Vecteur temporaire utilisé pour le median 
            // Holds four rows of 2W+1 = 25 pixels, 100 values in all.
            int[] VecTemp5 = new int[4 * (2 * W + 1)]; //Vecteur temporaire utilisé pour le sigma

            int XZERO = 0; //Constante pour declencher ou non le calcul du sigma 

            int j_tmp;
            if (lmax < lmin)
            {
                j_tmp = lmax;
                lmax = lmin;
                lmin = j_tmp;
            }
            if ((lmax > jmax - 2) || (lmin < 3) || ((lmax - lmin) < 4))
            {
                // L'erreur est ici dans les valeurs de lmin et lmax :
                MessageBox.Show("ERREUR : erreur interne dans L_OPT");
                return false;
            }

            Double[] last0 = new Double [imax];
            Double[] last1 = new Double [imax];
            Double[] Col = new Double[lmax - lmin + 1];
            Double[] Col2 = new Double[lmax - lmin + 1];
            Double[] Col5 = new Double[lmax - lmin + 1];

            //Premières colonnes :
            for (i = 0; i < W; i++)
            {
                //Utiliser ici les valeurs non debruitees
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                { //Prise en compte de la largeur de la colonne en fonction du profil d'illumination
                    Col2[j2] = p2.pic[j * imax + i];
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (Col2[j2] < 0.0)
                        Col2[j2] = 0.0;
                    S0 = S0 + Col2[j2];
                    j2++;
                }
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    Col2[j2] = Col2[j2] / S0;
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    S0 = S0 + (Col2[j2] * Col2[j2]);
                    j2++;
                }
                S = S0;
                P = 0.0;
                if (S != 0 && !Double.IsNaN(S))
                {
                    j2 = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        Temp = p.pic[j * imax + i];
                        Ri = Col2[j2];
                        P = P + (Ri * Temp);
                        j2++;
                    }
                    last1[i] = P / S;
                }
                else
                    last0[i] = 0.0;
            }

            //Dernières colonnes :
            for (i = imax - W; i < imax; i++)
            {//Utiliser ici les valeurs non debruitees
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                { //Prise en compte de la largeur de la colonne en fonction du profil d'illumination
                    Col2[j2] = p2.pic[j * imax + i];
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (Col2[j2] < 0.0)
                        Col2[j2] = 0.0;
                    S0 = S0 + Col2[j2];
                    j2++;
                }
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    Col2[j2] = Col2[j2] / S0;
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    S0 = S0 + (Col2[j2] * Col2[j2]);
                    j2++;
                }
                S = S0;
                P = 0.0;
                if (S != 0 && !Double.IsNaN(S))
                {
                    j2 = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        Temp = p.pic[j * imax + i];
                        Ri = Col2[j2];
                        P = P + (Ri * Temp);
                        j2++;
                    }
                    last1[i] = P / S;
                }
                else
                    last0[i] = 0.0;
            }

            //Les colonnes "centrales"
            for (i = W; i < imax - W; i++)
            {
                //Utilisation de valeurs debruitees pour mediane, Col
                j2 = 0;
                for (L = lmin - 1; L < lmax; L++)
                {
                    int i3 = 0;
                    //Bandes
                    for (i2 = -W; i2 <= W; i2++)
                    {
                        VecTemp[i3] = p2.pic[L * imax + i + i2];
                        i3++;
                    }
                    Col[j2] = hmedian(ref VecTemp);//mediane 
                    j2++;
                }

                //Normalisation de la colonne source :
                S0 = 0.0;
                j2 = 0;
                for (L = lmin - 1; L < lmax; L++)
                {
                    if (Col[j2] < 0.0)
                        Col[j2] = 0.0;
                    S0 = S0 + Col[j2];
                    j2++;
                }
                j2 = 0;
                for (L = lmin - 1; L < lmax; L++)
                {
                    Col[j2] = Col[j2] / S0;
                    j2++;
                }

                //On calcule le sigma sur le vide trouve de part et d'autre de la bande, donc 2 zones

                int i3b = 0;
                // The four sampled rows are the two just below the band (0-based lmin-2 and
                // lmin-3) and the two just above it (lmax and lmax+1), each over the 25-column
                // window. The image therefore needs two spare rows on each side of the band. With
                // lmin 10 and lmax 20 these are 0-based rows 8, 7, 20 and 21.
                int ii = lmin - 2;
                //Bandes
                for (i2 = -W; i2 <= W; i2++)
                {
                    VecTemp5[i3b] = p.pic[ii * imax + i + i2];
                    i3b++;
                }
                int iii = lmin - 3;
                //Bandes
                for (i2 = -W; i2 <= W; i2++)
                {
                    VecTemp5[i3b] = p.pic[iii * imax + i + i2];
                    i3b++;
                }
                int iv = lmax;
                //Bandes
                for (i2 = -W; i2 <= W; i2++)
                {
                    VecTemp5[i3b] = p.pic[iv * imax + i + i2];
                    i3b++;
                }
                int v = lmax + 1;
                //Bandes
                for (i2 = -W; i2 <= W; i2++)
                {
                    VecTemp5[i3b] = p.pic[v * imax + i + i2];
                    i3b++;
                }
                //Calcul du sigma prenant en compte le bruit de la camera pour sa valeur
                Double xsig = hsigma(ref VecTemp5);
                // RON / gain is taken out of the background scatter in quadrature. With hsigma 5,
                // RON 6 and gain 2: sqrt(25 - 9) = 4, so XZERO becomes 16.
                xsig = Math.Sqrt(Math.Max(0.0, Math.Pow(xsig, 2.0) - Math.Pow(RON / gain, 2.0)));
                // Truncated to int, so a background variance of 16.9 becomes 16.
                XZERO = (int)(xsig * xsig); //Valeur absolue du bruit du vide
                //Reduction du bruit de la camera en ADU
                Double Rn = RON / gain; //Bruit de lecture CCD electrons divisé par le gain 

                // Six passes. Pass 0 is a box sum, and passes 1 to 5 refine the variance and the
                // rejection from the previous flux.
                for (int itera = 0; itera < 6; itera++)
                {
                    P = 0.0;
                    j2 = 0;
                    // On pass 0 the variance is set to the profile itself, so every weight Col/Col
                    // is 1 and the estimate is the plain band sum (the profile sums to 1); rows
                    // where the profile is 0 would give 0/0 and are left out of the sums. Later
                    // passes use |flux × profile + XZERO| / gain + Rn², with the flux from the
                    // pass before.
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        //Variance des donnees analysees : bruit issu du signal + bruit de lecture 
                        if (itera == 0)
                            Col2[j2] = Col[j2];
                        else
                            Col2[j2] = ((Math.Abs(last1[i] * Col[j2] + XZERO)) / gain) + (Math.Pow(Rn, 2.0));
                        j2++;
                    }

                    // Flags are reset on every pass, so rejection does not accumulate. Each pass
                    // drops every pixel beyond coef² × variance from the current flux, and a pixel
                    // dropped earlier can come back. Pass 0 drops nothing.
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        Col5[j2] = 1.0;
                        j2++;
                    }

                    //Rejet
                    if (itera > 0)
                    {
                        j2 = 0;
                        //Elimine les donnees avec un rapport signal sur bruit pas assez fort...
                        for (L = lmin - 1; L < lmax; L++)
                        {
                            // The residual here is in plain pixel units, with no rms_coef scaling
                            // as in l_opt4 and l_opt5.
                            Double Rdata = p.pic[L * imax + i] - (last1[i] * Col[j2]);
                            Rdata *= Rdata;
                            if (Rdata > (coef * coef * Col2[j2]))
                                Col5[j2] = 0.0;
                            j2++;
                        }
                    }

                    //Opti
                    Double Top = 0.0;
                    Double Bottom = 0.0;
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        if (Col2[j2] != 0)
                        {
                            Top += Col5[j2] * Col[j2] * p.pic[L * imax + i] / Col2[j2];
                            Bottom += Col5[j2] * Col[j2] * Col[j2] / Col2[j2];
                        }
                        j2++;
                    }
                    if (Bottom != 0 && !Double.IsNaN(Bottom))
                        last1[i] = Top / Bottom;
                    else
                        last1[i] = 0;
                }
            }

            //Resultat final : (le profil)
            for (i = 0; i < imax; i++)
            {
                profil[i] = last1[i];
            }

            return true;
        }

        /// <summary>
        /// Spectral extraction using optimal algorithm (see Horne 1986, PASP 98, 609
        /// </summary>
        /// <param name="path">Complete path to the FITS input file of 2D spectrum</param>
        /// <param name="nom_image">Input FITS file name</param>
        /// <param name="nom_profil">Output profil file name</param>
        /// <param name="y1">Low end of the extraction</param>
        /// <param name="y2">High end of the extraction</param>
        public bool l_opt(string path, string nom_image, string nom_profil, int y1, int y2)
        {

            FileIO fileio = new FileIO();

            //-------------------
            // Chargement fichier image FITS (ici ce fichier est constitué d'une 
            // image 2D (x,y)
            string fic_in = path + nom_image + Global.FITS;
            IMAGE image;
            image.pic = null;
            image.date = null;
            image.imax = 0;
            image.jmax = 0;
            image.jd = 0.0;
            image.exposure = 0.0;
            image.sh = 4095;
            image.sb = 0;

            //header in the FITS_2D format
            if (!fileio.LoadImage(fic_in, ref image, ref header_tmp))
            {
                return false;

            }

            //
            //--------------------
            //
            // Calcul du profil d'illumination :
            //

            Double[] profil = new Double[image.imax];

            l_opt(image, ref profil, y1, y2);

            //------------------
            // SAUVEGARDE
            //

            fic_in = path + nom_profil + ".dat";

            // Returns false if either loading or saving fails. The spectrum goes to path +
            // nom_profil + ".dat".
            if (!fileio.SauveRawSpec(fic_in, profil))
            {

                return false;

            }

            return true;


        }

        /// <summary>
        /// Spectral extraction using optimal algorithm, method 5 (see Horne 1986, PASP 98, 609)
        /// </summary>
        /// <param name="path">Complete path to the FITS input file of 2D spectrum</param>
        /// <param name="nom_image">Input FITS file name</param>
        /// <param name="nom_profil">Output profil file name</param>
        /// <param name="y1">Low end of the extraction</param>
        /// <param name="y2">High end of the extraction</param>
        public bool l_opt5(string path, string nom_image, string nom_profil, int y1, int y2)
        {

            FileIO fileio = new FileIO();

            //-------------------
            // Chargement fichier image FITS (ici ce fichier est constitué d'une 
            // image 2D (x,y)
            string fic_in = path + nom_image + Global.FITS;
            IMAGE image;
            image.pic = null;
            image.date = null;
            image.imax = 0;
            image.jmax = 0;
            image.jd = 0.0;
            image.exposure = 0.0;
            image.sh = 4095;
            image.sb = 0;
            //header in the FITS_2D format
            if (!fileio.LoadImage(fic_in, ref image, ref header_tmp))
            {
                return false;

            }

            //
            //--------------------
            //
            // Calcul du profil d'illumination :
            //

            Double[] profil = new Double[image.imax];

            // The same image serves as p and p2, so a replaced outlier also changes the profile
            // medians of later passes. With coef 20 the scaled squared residual must exceed 400
            // times the variance.
            l_opt5(image, image, ref profil, y1, y2, 20.0);

            fic_in = path + nom_profil + ".dat";

            if (!fileio.SauveRawSpec(fic_in, profil))
            {

                return false;

            }

            return true;

        }


        /// <summary>
        /// Spectral extraction using optimal algorithm, method 6 (see Horne 1986, PASP 98, 609)
        /// </summary>
        /// <param name="path">Complete path to the FITS input file of 2D spectrum</param>
        /// <param name="nom_image">Input FITS file name</param>
        /// <param name="nom_profil">Output profil file name</param>
        /// <param name="y1">Low end of the extraction</param>
        /// <param name="y2">High end of the extraction</param>
        public bool l_opt6(string path, string nom_image, string nom_profil, int y1, int y2, double coef_rejection, double RON, double gain)
        {
            FileIO fileio = new FileIO();

            //-------------------
            // Chargement fichier image FITS (ici ce fichier est constitué d'une 
            // image 2D (x,y)
            string fic_in = path + nom_image + Global.FITS;
            IMAGE image;
            image.pic = null;
            image.date = null;
            image.imax = 0;
            image.jmax = 0;
            image.jd = 0.0;
            image.exposure = 0.0;
            image.sh = 4095;
            image.sb = 0;
            //header in the FITS_2D format
            if (!fileio.LoadImage(fic_in, ref image, ref header_tmp))
            {
                return false;

            }

            //
            //--------------------
            //
            // Calcul du profil d'illumination :
            //

            Double[] profil = new Double[image.imax];

            // The same image serves as data and profile source.
            l_opt6(image, image, ref profil, y1, y2, coef_rejection, RON, gain);

            fic_in = path + nom_profil + ".dat";

            if (!fileio.SauveRawSpec(fic_in, profil))
            {

                return false;

            }

            return true;

        }

        /// <summary>
        /// Selects spectral pixel according to weight
        /// </summary>
        /// <param name="p">2D image</param>
        /// <param name="p2">2D image from which pixels infos are extracted</param>
        /// <param name="imax">size of the image in x and y</param>
        /// <param name="profil">output profil</param>
        /// <param name="lmin">Low end of the extraction</param>
        /// <param name="lmax">Hight end of the extraction</param>
        public bool l_opt5(int[] p, int[] p2, int imax, int jmax, ref Double[,] profil, int lmin, int lmax, int px1, int px2, double coef)
        {
            int i, L, j, j2, d, i2;
            Double P, S0, S, Ri, Temp;

            if (px2 < px1)
            {
                d = px2;
                px2 = px1;
                px1 = d;
            }
            // px1 and px2 are 1-based inclusive column numbers, swapped if reversed and clamped to
            // 1..imax.
            if (px2 > imax)
                px2 = imax;
            if (px1 < 1)
                px1 = 1;

            int W = 2;
            int[] VecTemp = new int[2 * W + 1]; //Vecteur temporaire utilisé pour le median 
            int[] VecTemp2 = new int[2 * W + 1]; //Vecteur temporaire utilisé pour le median

            Double Rn = 4.3; //Bruit de lecture CCD ADU;

            Double rms_coef = 0.255;

            int j_tmp;

            if (lmax < lmin)
            {
                j_tmp = lmax;
                lmax = lmin;
                lmin = j_tmp;
            }
            if ((lmax > jmax) || (lmin < 1) || ((lmax - lmin) < 4))
            {
                // L'erreur est ici dans les valeurs de lmin et lmax :
                MessageBox.Show("ERREUR : erreur interne dans L_OPT");
                return false;
            }

            Double[] last1 = new Double [imax];
            Double[] Col = new Double[lmax - lmin + 1];
            Double[] Col2 = new Double[lmax - lmin + 1];
            Double[] Variance = new Double[lmax - lmin + 1];
            int[] validity = new int[lmax - lmin + 1];

            //Premières colonnes :
            for (i = (px1 - 1); i < (px1 + W); i++)
            {
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    Col2[j2] = p2[j * imax + i];
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (Col2[j2] < 0)
                        Col2[j2] = 0.0;
                    S0 = S0 + Col2[j2];
                    j2++;
                }
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    Col2[j2] = Col2[j2] / S0;
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    S0 = S0 + (Col2[j2] * Col2[j2]);
                    j2++;
                }
                S = S0;
                P = 0.0;

                if (S != 0 && !Double.IsNaN(S))
                {
                    j2 = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        Temp = p[j * imax + i];
                        Ri = Col2[j2];
                        P = P + (Ri * Temp);
                        j2++;
                    }
                    last1[i] = P / S;
                }
                else
                    last1[i] = 0.0;
            }

            //Deux dernières colonnes :
            for (i = (px2 - W); i < px2; i++)
            {
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    Col2[j2] = p2[j * imax + i];
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    if (Col2[j2] < 0)
                        Col2[j2] = 0.0;
                    S0 = S0 + Col2[j2];
                    j2++;
                }
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    Col2[j2] = Col2[j2] / S0;
                    j2++;
                }
                S0 = 0.0;
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                {
                    S0 = S0 + (Col2[j2] * Col2[j2]);
                    j2++;
                }
                S = S0;
                P = 0.0;
                if (S != 0 && !Double.IsNaN(S))
                {
                    j2 = 0;
                    for (j = lmin - 1; j < lmax; j++)
                    {
                        Temp = p[j * imax + i];
                        Ri = Col2[j2];
                        P = P + (Ri * Temp);
                        j2++;
                    }
                    last1[i] = P / S;
                }
                else
                    last1[i] = 0.0;
            }

            //Les colonnes "centrales"
            Double last2 = 0.0;
            i = (px1 + W);
            while (i < (px2 - W))
            {
                j2 = 0;
                for (j = lmin - 1; j < lmax; j++)
                { //Initialisation à "1" de la validité des pixels :
                    validity[j2] = 1;
                    j2++;
                }

                for (j = 0; j < 3; j++)
                { // "3" iterations pour la première passe.
                    P = 0.0;
                    j2 = 0;

                    for (L = lmin - 1; L < lmax; L++)
                    {
                        int i3 = 0;
                        for (i2 = -W; i2 <= W; i2++)
                        {
                            VecTemp[i3] = p[L * imax + i + i2];
                            VecTemp2[i3] = p2[L * imax + i + i2];
                            i3++;
                        }
                        Col[j2] = hmedian(ref VecTemp);//mediane
                        Col2[j2] = hmedian(ref VecTemp2);
                        j2++;
                    }
                    //Normalisation de la colonne :
                    S0 = 0.0;
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        if (Col2[j2] < 0.0) Col2[j2] = 0.0;
                        S0 = S0 + Col2[j2];
                        j2++;
                    }
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        Col2[j2] = Col2[j2] / S0;
                        j2++;
                    }
                    if (j == 0)
                    { //Evaluation de la valeur absolue du signal :
                        j2 = 0;
                        last2 = 0.0;
                        for (L = lmin - 1; L < lmax; L++)
                        {
                            last2 = last2 + p[L * imax + i];
                            j2++;
                        }
                    }

                    //On calcule la variance liée à la photonique + bruit de lecture
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        Variance[j2] = Math.Abs(Col2[j2] * last2 * rms_coef) + (Math.Pow(Rn, 2.0));
                        j2++;
                    }
                    S0 = 0.0;
                    j2 = 0;
                    for (L = lmin - 1; L < lmax; L++)
                    {
                        S0 = S0 + (Col2[j2] * Col2[j2] / Variance[j2]);
                        j2++;
                    }
                    S = S0;
                    P = 0.0;

                    if (S != 0 && !Double.IsNaN(S))
                    {
                        j2 = 0;
                        for (L = lmin - 1; L < lmax; L++)
                        {
                            Temp = Col2[j2] * p[L * imax + i] / Variance[j2];
                            P = P + Temp;
                            j2++;
                        }
                        last1[i] = last2 = P / S;
                    }
                    else
                        last1[i] = last2 = 0;

                    //Rejets
                    j2 = 0;
                    Double tmp = -0.0000000001; //Epsilon pour demarrer le sigma clipping mais proche de 0
                    int index = 0;
                    int indice = -1;
                    for (L = lmin - 1; L < lmax; L++)
                    { //Cherche le pixel qui dévie du modéle le plus fortement :
                        if (validity[j2] == 1 && Math.Pow((p[L * imax + i] - last2 * Col2[j2]) * rms_coef, 2.0) > (coef * coef * Variance[j2]))
                        {
                            if (Math.Pow((p[L * imax + i] - last2 * Col2[j2]) * rms_coef, 2.0) > tmp)
                            {
                                tmp = Math.Pow((p[L * imax + i] - last2 * Col2[j2]) * rms_coef, 2);
                                index = L * imax + i;
                                indice = j2;
                            }
                        }
                        j2++;
                    }

                    if (indice != -1)
                    {
                        //On remplace la valeur aberrante deja reperee
                        p[index] = (int)(Col[indice] + 0.5);
                        validity[indice] = 0; // on rejete avant de refaire une nouvelle iteration...
                    }
                }
                i++;
            }

            //Résultat final : (le profil)
            j = 0;
            // Row 0 of profil gets 1-based column numbers and row 1 the fluxes. profil needs at
            // least px2-px1+1 columns: for px1 5 and px2 8, four entries numbered 5 to 8.
            for (i = px1 - 1; i < px2; i++)
            {
                profil[0, j] = i + 1;
                profil[1, j] = last1[i];
                j++;
            }
            return true;
        }


        /// <summary>
        /// Outlier removal and median image stacking routine.
        /// </summary>
        public void compo_sigma_clipping0(Double[,] profil, ref Double[] composit, int nbprofil,
            double coef, int nbiter, ref int nb_reject)
        {
            //
            // Cette fonction accepte "nbprofil" vecteurs d'intensités.
            // La longueur de chacun de ces vecteurs doit être la même, et égale à
            //
            // profil.Length / nbprofil
            //
            // La première dimension de profil (0 à nbprofil-1) correspond à l'index
            // du profil.
            //
            int i, j, k;
            // profil is [nbprofil, nbdata], and nbprofil must be nonzero because nbdata comes from
            // an integer division. Outliers are overwritten in profil with the median of their
            // point, so the caller's array comes back changed. composit, at least nbdata long,
            // then gets the plain mean.
            Double median;

            Double mean = 0, sigma = 0;
            // nbiter below 1 is raised to 1, so at least one clipping pass always runs.
            if (nbiter < 1) nbiter = 1;
            //Nb de données :
            int nbdata = profil.Length / nbprofil;

            Double sigmaMean = 0;
            Double[] vecteur = new Double [nbprofil];
            for (k = 0; k < nbiter; k++)
            {
                //Calcul du sigma moyen :
                for (i = 0; i < nbdata; i++)
                {

                    //On calcule la moyenne et l'ecart type pour tous les profils de meme frequence
                    double S = 0;
                    double SS = 0;
                    for (j = 0; j < nbprofil; j++)
                    {
                        S = S + profil[j, i];
                        SS = SS + (profil[j, i] * profil[j, i]);
                    }

                    mean = S / (Double)nbprofil;
                    sigma = SS / (Double)nbprofil;
                    // Population sigma from E[x²] - mean². Abs keeps rounding from putting a tiny
                    // negative under the root.
                    sigma = Math.Sqrt(Math.Abs(sigma - (mean * mean)));

                    sigmaMean = sigmaMean + sigma;

                }

                sigmaMean = sigmaMean / (Double)nbdata;

                int nbcouple = 0;
                //On rejete les points qui deviennent aberrants, et on les remplace par la mediane :
                for (i = 0; i < nbdata; i++)
                {
                    for (j = 0; j < nbprofil; j++)
                    {
                        vecteur[j] = profil[j, i];
                    }
                    median = hmedian(ref vecteur);
                    for (j = 0; j < nbprofil; j++)
                    {
                        // One sigma averaged over all points serves as the threshold, not the
                        // local one. With coef 3 and a mean sigma of 2, any value more than 6 from
                        // the median of its point is replaced.
                        if (Math.Abs(profil[j, i] - median) > coef * sigmaMean)
                        {
                            profil[j, i] = median;
                            nbcouple++;
                        }
                    }

                }
                // Only the replacements of the last iteration are reported.
                nb_reject = nbcouple;
            }

            for (i = 0; i < nbdata; i++)
            {
                composit[i] = 0.0;
                for (j = 0; j < nbprofil; j++)
                {
                    composit[i] = composit[i] + profil[j, i];
                }
                composit[i] = composit[i] / nbprofil;
            }


        }

        /// <summary>
        /// Rejects outliers from several profiles and compute unique spectrum from the remaining data
        /// </summary>
        /// <remarks>   
        /// function is basically compo_sigma_clipping0 but excludes the outlier pixels from the mean instead of replacing them by the median.
        /// </remarks>
        public void compo_sigma_clipping(Double[,] profil, ref Double[] composit, int nbprofil,
            double coef, int nbiter, ref int nb_reject)
        {
            int i, j, k;

            Double mean = 0, sigma = 0;
            if (nbiter < 1) nbiter = 1;
            //Nb de données :
            int nbdata = profil.Length / nbprofil;
            // Flags persist across iterations: once rejected, a value stays out. profil itself is
            // never modified here.
            int[,] rejected = new int[nbprofil, nbdata];


            for (i = 0; i < nbdata; i++)
            {
                composit[i] = 0.0;
                for (j = 0; j < nbprofil; j++)
                {
                    composit[i] = composit[i] + profil[j, i];
                }
                composit[i] = composit[i] / nbprofil;
            }
            for (k = 0; k < nbiter; k++)
            {
                int nbcouple = 0;
                //Calcul du sigma moyen :
                for (i = 0; i < nbdata; i++)
                {


                    //Compute mean and sigma
                    double SS = 0;
                    double NN = 0;
                    for (j = 0; j < nbprofil; j++)
                    {
                        if (rejected[j, i] == 0)
                        {
                            SS = SS + (profil[j, i] * profil[j, i]);
                            NN++;
                        }
                    }

                    // The mean is the composit from the step before (the plain mean at the start),
                    // and sigma comes from the surviving values around it.
                    mean = composit[i];
                    sigma = SS / NN;
                    sigma = Math.Sqrt(Math.Abs(sigma - (mean * mean)));
                    //Find the most deviant point from the composit using the very recent mean and sigma
                    double maxdiff = 0;
                    int jmax = 0;
                    bool found = false;
                    for (j = 0; j < nbprofil; j++)
                    {
                        if (rejected[j, i] == 0)
                        {
                            double diff = Math.Abs(profil[j, i] - mean);
                            // At most one value per point is rejected in each iteration, the one
                            // farthest beyond coef × sigma. So nbiter bounds the rejections per
                            // point.
                            if ((diff > (coef * sigma)) && (diff > maxdiff))
                            {
                                maxdiff = diff;
                                jmax = j;
                                found = true;
                            }
                        }

                    }

                    if (found)
                    {
                        rejected[jmax, i] = 1;
                        nbcouple++;

                    }
                }
                // Counts only the rejections of the last iteration.
                nb_reject = nbcouple;

                //Recompute the composit given the rejection of the most deviant point family 
                for (i = 0; i < nbdata; i++)
                {
                    composit[i] = 0.0;
                    double NN = 0;
                    for (j = 0; j < nbprofil; j++)
                    {
                        if (rejected[j, i] == 0)
                        {
                            NN++;
                            composit[i] = composit[i] + profil[j, i];
                        }
                    }
                    // composit becomes the mean of the surviving values only.
                    composit[i] = composit[i] / NN;
                }

            }


        }

        /// <summary>
        /// Stack several spectrum
        /// </summary>
        public void compo_somme(double[,] profil, ref double[] composit, int nbprofil,
            double coef, int nbiter, ref int nb_reject)
        {
            int i, j;
            //Nb de données :
            int nbdata = profil.Length / nbprofil;
            // A plain sum, not a mean: three profiles of 100 give 300. composit must hold at least
            // nbdata values.
            for (i = 0; i < nbdata; i++)
            {
                composit[i] = 0.0;
                for (j = 0; j < nbprofil; j++)
                {
                    composit[i] = composit[i] + profil[j, i];
                }
            }
        }

        /// <summary>
        /// Stack several spectrum
        /// </summary>
        public void compo_somme(double[,] profil, ref double[] composit, int nbprofil)
        {
            int i, j;
            //Nb de données :
            int nbdata = profil.Length / nbprofil;
            // A plain sum, not a mean. composit must hold at least nbdata values.
            for (i = 0; i < nbdata; i++)
            {
                composit[i] = 0.0;
                for (j = 0; j < nbprofil; j++)
                {
                    composit[i] = composit[i] + profil[j, i];
                }
            }
        }

        /// <summary>
        /// Compute sum of the spectra given a relative weigthing depending on their relative illumination
        /// intesity in their center
        /// </summary>
        public void compo_somme_ponderee(double[,] profil, ref double[] composit, int nbprofil, ref double[] weigth)
        {
            int i, j, k;

            int nbdata = profil.Length / nbprofil;

            // The central half of the points sets each weight. For nbdata 1000, indices 250 to 749
            // are summed; for nbdata 7, indices 2 and 3.
            int count1 = (nbdata / 2) - (int)(0.25 * nbdata);
            int count2 = (nbdata / 2) + (int)(0.25 * nbdata);

            Double[] val = new Double [nbprofil];
            Double total = 0;
            for (k = 0; k < nbprofil; k++)
            {
                Double s = 0;
                for (j = count1; j < count2; j++)
                {
                    s = s + profil[k, j];
                }
                val[k] = s; total = total + val[k];
            }
            double max = -10000.0;
            for (k = 0; k < nbprofil; k++)
            {
                // val is scaled to sum 1 and drives composit. weigth is scaled so that the
                // brightest profile is 1, and is only returned. Central sums of 300 and 100 give
                // val 0.75 and 0.25, weigth 1 and 0.333, and composit = 0.75·a + 0.25·b.
                val[k] /= total;
                weigth[k] = val[k];
                if (val[k] > max)
                    max = val[k];
            }

            for (k = 0; k < nbprofil; k++)
                weigth[k] = weigth[k] / max; //normalisation en intensité

            for (i = 0; i < nbdata; i++)
            {
                composit[i] = 0.0;
                for (k = 0; k < nbprofil; k++)
                {
                    composit[i] = composit[i] + (profil[k, i] * val[k]);
                }
            }

        }



    }
}
