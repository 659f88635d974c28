using System;

namespace dalsavan
{
    /// <summary>
    /// Reference star lists of the database window and of the star choice window. Each list
    /// follows, item by item, the order of the combo that shows it, since the windows pass only
    /// the combo index. The spectra themselves are files of Global.DATABASE: name + ".dat"
    /// (NOA, UVES) or "P_" + name + ".dat" (Pickles, when the database is installed).
    /// </summary>
    class DataBase
    {
        public string[] noa;
        public string[] noa_nom;
        public string[] noa_type;
        public string[] noa_magnitude;
        public string[] noa_ad;
        public string[] noa_dec;

        public string[] uves;
        public string[] uves_nom;
        public string[] uves_type;
        public string[] uves_magnitude;
        public string[] uves_ad;
        public string[] uves_dec;

        public double[][,] pickles;
        public string[] pickles2;
        public string[] elodie;

        // The lists are there once constructed: the Sun, Vega and telluric loads name db.noa[index].
        public DataBase() { init_noa(); init_uves(); init_pickles(); init_pickles2(); init_elodie(); }

        // Items of the NOA list (Silva and Cornell library), as in the NOA combos.
        static readonly string[] NOA_ITEMS = {
            "HD224926 (B6IV)", "HD225132 (B9IV)", "HD358 (B8V)", "HD886 (B2IV)",
            "HD3360 (B2IV)", "HD11636 (A5V)", "HD18296 (B9III)", "HD27295 (B9IV)",
            "HD30614 (O9.5e)", "HD30739 (A0V)", "HD33904 (B9IV)", "HD34578 (A5II)",
            "HD36861 (O8III)", "HD38899 (B9IV)", "HD39283 (A2V)", "HD40183 (A2V)",
            "HD47105 (A0IV)", "HD51309 (B3Ib)", "HD56986 (F0IV)", "HD58946 (F0V)",
            "HD60179 (A0V)", "HD74280 (B3V)", "HD79469 (B9.5V)", "HD81937 (F0IV)",
            "HD87141 (F5V)", "HD87737 (A0Ib)", "HD89254 (F2III)", "HD97603 (A4V)",
            "HD98991 (F5III)", "HD100889 (B9.5V)", "HD103287 (A0V)", "HD106591 (A3V)",
            "HD114330 (A0IV)", "HD114642 (F5.5V)", "HD118098 (A3V)", "HD130109 (A0V)",
            "HD135742 (B8V)", "HD141003 (A3V)", "HD145502 (B2IV)", "HD149757 (O9V)",
            "HD152614 (B8V)", "HD153808 (A0V)", "HD161056 (B1.5V)", "HD161868 (A0V)",
            "HD166014 (B9V)", "HD167771 (O7III)", "HD177724 (A0V)", "HD177817 (B7V)",
            "HD184930 (B5III)", "HD193432 (B9IV)", "HD195810 (B6III)", "HD196867 (B9V)",
            "HD198001 (A1V)", "HD205637(B3V)", "HD206165 (B3I)", "HD214923 (B8V)",
            "HD222439 (B9V)"
        };

        // Items of the UVES list, as in the UVES combos, and for each star its right ascension,
        // declination (J2000) and V magnitude.
        static readonly string[] UVES_ITEMS = {
            "Aldebaran (K5III)", "Altair (A7V)", "Arcturus (K1.5III)", "Bellatrix (B2III)",
            "Castor (A2V)", "Procyon (F5IV)", "Regulus (B7V)", "Rigel (B8Iab)"
        };
        static readonly string[,] UVES_COORD = {
            { "04:35:55.2", "+16:30:33", "0.85" },
            { "19:50:47.0", "+08:52:06", "0.76" },
            { "14:15:39.7", "+19:10:57", "-0.05" },
            { "05:25:07.9", "+06:20:59", "1.64" },
            { "07:34:35.9", "+31:53:18", "1.58" },
            { "07:39:18.1", "+05:13:30", "0.34" },
            { "10:08:22.3", "+11:58:02", "1.35" },
            { "05:14:32.3", "-08:12:06", "0.13" }
        };

        // Types of the short Pickles list (no database installed), with the effective temperature
        // of each main-sequence type in kelvins.
        static readonly string[] PICKLES_TYPES = {
            "O5V", "O9V", "B0V", "B1V", "B3V", "B8V", "B9V", "A0V", "A2V", "A3V", "A5V",
            "A7V", "F0V", "F2V", "F5V", "F8V", "G0V", "G2V", "G5V", "G8V", "K0V"
        };
        static readonly double[] PICKLES_TEFF = {
            41400, 31500, 31400, 26000, 17000, 11400, 10500, 9700, 8840, 8550, 8080,
            7800, 7220, 6810, 6510, 6170, 5920, 5770, 5660, 5490, 5280
        };

        // Types of the long Pickles list, whose spectra are the P_<type>.dat files of the database.
        static readonly string[] PICKLES2_TYPES = {
            "A0I", "A0III", "A0IV", "A0V", "A2I", "A2V", "A3III", "A3V", "A5III", "A5V", "A7III",
            "A7V", "B0I", "B0V", "B1I", "B1V", "B2II", "B2IV", "B3I", "B3III", "B3V", "B5I",
            "B5II", "B5III", "B6IV", "B8I", "B8V", "B9III", "B9V", "F0I", "F0II", "F0III", "F0V",
            "F2II", "F2V", "F5I", "F5III", "F5IV", "F5V", "F6V", "F8I", "F8IV", "F8V", "G0I",
            "G0III", "G0IV", "G0V", "G2I", "G2IV", "G2V", "G5I", "G5II", "G5III", "G5IV", "G5V",
            "G8I", "G8III", "G8IV", "G8V", "K0III", "K0IV", "K0V", "K1III", "K1IV", "K2I", "K2III",
            "K2V", "K3I", "K3III", "K3IV", "K3V", "K4I", "K4III", "K4V", "K5III", "K5V", "K7V",
            "M0III", "M0V", "M1III", "M1V", "M2I", "M2III", "M2V", "M3II", "M3III", "M3V", "M4III",
            "M4V", "M5III", "M5V", "M6III", "M6V", "M7III", "M8III", "M9III", "O5V", "O8III", "O9V"
        };

        /// <summary>
        /// Splits an item "NAME (TYPE)" into its name and type.
        /// </summary>
        static void split_item(string item, out string nom, out string type)
        {
            int k = item.IndexOf('(');
            nom = item.Substring(0, k).Trim();
            type = item.Substring(k + 1).TrimEnd(')').Trim();
        }

        /// <summary>
        /// NOA stars: file name hdNNNN, name and type from the list. The catalogue magnitude and
        /// coordinates of these stars are not held here, so they stay blank.
        /// </summary>
        public void init_noa()
        {
            int n = NOA_ITEMS.Length;
            noa = new string[n];
            noa_nom = new string[n];
            noa_type = new string[n];
            noa_magnitude = new string[n];
            noa_ad = new string[n];
            noa_dec = new string[n];
            for (int i = 0; i < n; i++)
            {
                split_item(NOA_ITEMS[i], out noa_nom[i], out noa_type[i]);
                noa[i] = noa_nom[i].ToLower();
                noa_magnitude[i] = "";
                noa_ad[i] = "";
                noa_dec[i] = "";
            }
        }

        /// <summary>
        /// UVES standard stars: file name is the lower-case star name.
        /// </summary>
        public void init_uves()
        {
            int n = UVES_ITEMS.Length;
            uves = new string[n];
            uves_nom = new string[n];
            uves_type = new string[n];
            uves_magnitude = new string[n];
            uves_ad = new string[n];
            uves_dec = new string[n];
            for (int i = 0; i < n; i++)
            {
                split_item(UVES_ITEMS[i], out uves_nom[i], out uves_type[i]);
                uves[i] = uves_nom[i].ToLower();
                uves_ad[i] = UVES_COORD[i, 0];
                uves_dec[i] = UVES_COORD[i, 1];
                uves_magnitude[i] = UVES_COORD[i, 2];
            }
        }

        /// <summary>
        /// Built-in spectra of the short Pickles list, used when no database is installed: for each
        /// type, the black body continuum at its effective temperature from 3500 to 10000 A in
        /// steps of 5 A, normalised to 1 at 5556 A like the Pickles library. Column 0 is the
        /// wavelength (A), column 1 the relative flux per unit wavelength.
        /// </summary>
        public void init_pickles()
        {
            const double c2 = 1.4387769e8;   // h c / k in A.K
            double lambda0 = 3500.0, step = 5.0, lambda_norm = 5556.0;
            int dim = (int)((10000.0 - lambda0) / step) + 1;
            pickles = new double[PICKLES_TYPES.Length][,];
            for (int k = 0; k < PICKLES_TYPES.Length; k++)
            {
                double t = PICKLES_TEFF[k];
                double norm = 1.0 / (Math.Pow(lambda_norm, 5) * (Math.Exp(c2 / (lambda_norm * t)) - 1.0));
                pickles[k] = new double[dim, 2];
                for (int i = 0; i < dim; i++)
                {
                    double l = lambda0 + i * step;
                    pickles[k][i, 0] = l;
                    pickles[k][i, 1] = 1.0 / (Math.Pow(l, 5) * (Math.Exp(c2 / (l * t)) - 1.0)) / norm;
                }
            }
        }

        public void init_pickles2()
        {
            pickles2 = (string[])PICKLES2_TYPES.Clone();
        }

        /// <summary>
        /// No window offers an ELODIE list (the user base takes its place), so it has no entry.
        /// </summary>
        public void init_elodie()
        {
            elodie = new string[0];
        }
    }
}
