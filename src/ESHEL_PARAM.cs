namespace dalsavan
{
	/// <summary>
	/// Parameters of one eShel reduction, filled by Form1.btnEshelGo_Click from the eShel tab and
	/// handed by value to Eshel.Process_eShel. The setup window values travel separately
	/// (DisplaySetupeShel).
	/// </summary>
	public struct ESHEL_PARAM
	{
		public string nom_generique;
		public string nom_offset;
		public string nom_dark;
		public string nom_flat;
		public string nom_cosmetique;
		public string nom_objet;
		public string nom_atmosphere;
		public string nom_led;
		public string nom_tung;
		public string nom_thar;
		public string reponse;
		public string observateur;
		public string observatoire;
		public string instrument;
		/// <summary>Resolving power as text, written into the output FITS headers.</summary>
		public string resolution;
		public int nb;
		public bool atmo_auto;
		public double longitude;
		public double latitude;
		public double altitude;
		public double AOD;
		public bool sigma_clipping;
		public bool sum_before;
		public bool compute_order_merging;
		public bool bin_opt;
		public bool median_filter;
		public bool smooth_blaze;
		public bool cosmique;
		public bool test;
		public bool test2;
		public bool auto_ordres;
		public bool per_order;
		public bool flag_RV;
		public bool flag_add_nom_observateur;
		public bool flag_norme;
		public double decalage;
		public double temperature;
		public double shift_RV;
		public double la1;
		public double la2;
	}
}
