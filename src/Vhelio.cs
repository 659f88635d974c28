using System;
using System.Windows.Forms;

namespace dalsavan
{
	internal partial class Vhelio
	{
		#region baryvel

		/// <summary>
		/// Observer position and velocity relative to the Sun and to the barycentre, in equatorial
		/// axes of date, plus HJD and BJD from the light time toward asd0, dec0 in radians.
		/// </summary>
		private void mc_baryvel(double jj,double longmpc,double rhocosphip, double rhosinphip,
			double asd0 , double dec0,
			ref double x_helio , ref double y_helio, ref double z_helio, 
			ref double vx_helio, ref double vy_helio,ref double vz_helio, ref double v_helio, 
			ref double hjd,
			ref double x_bary , ref double y_bary, ref double z_bary, 
			ref double vx_bary, ref double vy_bary,ref double vz_bary, ref double v_bary, 
			ref double bjd)
		{
			double jdt=0 ;
			double x0=0,y0=0,z0=0;
			double xb0=0,yb0=0,zb0 =0;

			double parx_h=0,parx_b=0,parx_g=0;

			// Half-step in days for the central differences below; 0.0005 day is 43.2 s.
			double t = 0.0005 ;

			double [] jd=new double[LUNE_ELP];
			double [] xh_a =new double[LUNE_ELP];
			double [] yh_a =new double[LUNE_ELP];
			double [] zh_a =new double[LUNE_ELP];
			double [] x1h =new double[LUNE_ELP];
			double [] y1h =new double[LUNE_ELP];
			double [] z1h =new double[LUNE_ELP];

			double xHa =0.0;
			double yHa =0.0;
			double zHa =0.0;

			int i=0,j,nbcorps;
			int[] jplanete=new int[LUNE_ELP];
			double[] masse = new Double[LUNE_ELP];
			double sommass=0;

			jplanete[i]= 5 ; masse[i]=MASS_JUPITER; i++;
			jplanete[i]= 6 ; masse[i]=MASS_SATURNE; i++;
			jplanete[i]= 8 ; masse[i]=MASS_NEPTUNE; i++;
			jplanete[i]= 7 ; masse[i]=MASS_URANUS;  i++;
			
			nbcorps=i;
			sommass= MASS_SOLEIL;
			for(i=0;i<nbcorps;i++) sommass +=  masse[i] ;
			for(i=0;i<nbcorps;i++) masse[i] /= sommass;

			jd[0]=jj;
			jd[1]=jj-t;
			jd[2]=jj+t;

			// Only j=0 runs here: the position at jj is needed just to get the light time hcor.
			for(j=0;j<1;j++)
			{

			jdt=jd[j];

			x0=0 ; y0=0 ; z0=0 ;
			xb0=0 ; yb0=0 ; zb0=0 ;

			mc_jd2xyz_ear( jdt , ref x0 , ref y0 , ref z0 );
			mc_jd2xyzb_ear( jdt , ref xb0 , ref yb0 , ref zb0 );

			// ---  rotation de l'ecliptique à l'equateur  à la date jdt
			double ob80 = 23.43929111 * DR ;
			mc_xyzec2eq ( x0 , y0 , z0 , ob80 , ref x0 , ref y0 , ref z0 );
			mc_xyzec2eq ( xb0 , yb0 , zb0 , ob80 , ref xb0 , ref yb0 , ref zb0 );

			// --- calcul de la matrice de precession du J2000 a la date jdt 

			mc_precxyz(2451545.0 , x0 , y0 , z0 , jdt , ref x0 , ref y0 , ref z0 );  // fk5 --> fk5
			mc_precxyz(2451545.0 , xb0 , yb0 , zb0 , jdt , ref xb0 , ref yb0 , ref zb0 );  // fk5 --> fk5

			// --- calcul correction parallaxe
			mc_paraldxyzeq(jdt ,longmpc, rhocosphip , rhosinphip , ref parx_h , ref parx_b , ref parx_g ) ;

			x0 += parx_h ;
			y0 += + parx_b ;
			z0 += + parx_g ;
			xb0 += parx_h ;
			yb0 += + parx_b ;
			zb0 += + parx_g ;

			// --- heure helio et bary

			xHa = 0.0;
			yHa = 0.0;
			zHa = 0.0;

		
			x1h[j]=x0;
			y1h[j]=y0;
			z1h[j]=z0;

			// With xHa, yHa, zHa at zero the barycentric vector is xb0 itself.
			xh_a[j] = (xb0 - xHa);
			yh_a[j] = (yb0 - yHa) ;
			zh_a[j] = (zb0 - zHa) ;
			}

			// --- cosinus directeurs de l'objet

			double xa = Math.Cos(asd0) * Math.Cos(dec0) ;
			double ya = Math.Sin(asd0) * Math.Cos(dec0) ;
			double za = Math.Sin(dec0) ;

			double xh = (x1h[0]) * xa + (y1h[0]) * ya + (z1h[0]) * za;
			// Light time in days of the position projected on the object direction; a projection
			// of 1 AU gives about 499 s, i.e. 0.00578 day.
			double hcor = xh * UA / CLIGHT / 86400.0;
			hjd=hcor + jj;

			// --- calcul des 3 vitesses

			jd[0]=hcor+jj;
			jd[1]=hcor+jj-t;
			jd[2]=hcor+jj+t;

			for(j=0;j<3;j++)
			{
	
				jdt=jd[j];

				x0=0 ; y0=0 ; z0=0 ;
				xb0=0 ; yb0=0 ; zb0=0 ;

				mc_jd2xyz_ear( jdt , ref x0 , ref y0 , ref z0 );
				mc_jd2xyzb_ear( jdt , ref xb0 , ref yb0 , ref zb0 );

				// ---  rotation de l'ecliptique à l'equateur  à la date jdt
				double ob802 = 23.43929111 * DR ;

				mc_xyzec2eq ( x0 , y0 , z0 , ob802 , ref x0 , ref y0 , ref z0 );
				mc_xyzec2eq ( xb0 , yb0 , zb0 , ob802 , ref xb0 , ref yb0 , ref zb0 );

				mc_precxyz( 2451545.0 , x0 , y0 , z0 , jdt , ref x0 , ref y0 , ref z0 );  // fk5 --> fk5
				mc_precxyz( 2451545.0 , xb0 , yb0 , zb0 , jdt , ref xb0 , ref yb0 , ref zb0 );  // fk5 --> fk5

				// --- correction parallaxe

				mc_paraldxyzeq( jdt-hcor , longmpc , rhocosphip , rhosinphip, ref parx_h , ref parx_b , ref parx_g ) ;


				x0 += parx_h ;
				y0 += + parx_b ;
				z0 += + parx_g ;
				xb0 += parx_h ;
				yb0 += + parx_b ;
				zb0 += + parx_g ;

				x1h[j]=x0;
				y1h[j]=y0;
				z1h[j]=z0;

				xHa = 0;
				yHa = 0.0;
				zHa = 0.0;

				xh_a[j]=(xb0-xHa);
				yh_a[j]=(yb0-yHa);
				zh_a[j]=(zb0-zHa);
			} ;

			// --- vecteurs
			x_helio = x1h[0];
			y_helio = y1h[0];
			z_helio = z1h[0];

			// Central difference over 2t = 0.001 day, so velocities are in position units per day.
			vx_helio =  (x1h[2] - x1h[1]) /2.0/t ;
			vy_helio =  (y1h[2] - y1h[1]) /2.0/t ;
			vz_helio =  (z1h[2] - z1h[1]) /2.0/t ;

			x_bary = xh_a[0];
			y_bary = yh_a[0];
			z_bary = zh_a[0];

			vx_bary =  (xh_a[2] - xh_a[1]) /2.0/t ;
			vy_bary =  (yh_a[2] - yh_a[1]) /2.0/t ;
			vz_bary =  (zh_a[2] - zh_a[1]) /2.0/t ;


			// --- proj vitesse dans la direction des objets
			v_helio = vx_helio * Math.Cos(dec0) * Math.Cos(asd0) + vy_helio * Math.Cos(dec0) * Math.Sin(asd0) + vz_helio * Math.Sin(dec0);
			v_bary = vx_bary * Math.Cos(dec0) * Math.Cos(asd0) + vy_bary * Math.Cos(dec0) * Math.Sin(asd0) + vz_bary * Math.Sin(dec0);

			// --- heure barycentrique

			xh = xh_a[0] * xa + yh_a[0] * ya + zh_a[0] * za;
			hcor = xh * (UA) / (CLIGHT) / (24 * 3600);

			// --- JD barycentrique
			bjd = hcor + jj;
			return;
		}
		#endregion baryvel

		#region precxyz
		//===================================================================
		// Cette fonction calcule l'ascension droite et la déclinaison par
		// rapport au nouvel équinoxe en fonction de la FK5 (1975.0)
		// Référence : Astronomical Algorithms by Jean Meeus 1992 - chap 19 p 128
		//			   Jet Propulsion Laboratory Techinal Report № 32-1604
		// Les formules utilisées sont déduites de l'article de Lieske (1977)
		//
		// jd1     : julian day
		// x1,y1,z1: vecteur  d'origine
		// jd2     : julian day (2451545.0 for J2000)
		// x2,y2,z2: vecteur  d'arrivee
		//--------------------------------------------------------------------
		private void mc_precxyz(double jd1,double x1,double y1,double z1,
			double jd2 , ref double x2 , ref double y2 , ref double z2)
		{
			const double DDDD=36525.0;
			double cor1r , cor2r , cor3r ;
			double cozetha , cosza , coszer , sinzetha , sinza , sinzer ;
			double ddst1,ddst20,ddst2,ddst3,xxi , yyi , zzi ;

			// ddst1 is the interval in Julian centuries and ddst20 the start epoch in centuries
			// from J2000; ddst2 squares ddst20 and ddst3 squares ddst1. When jd1 equals jd2 all
			// three angles are zero and the rotation is the identity.
			ddst1 = (jd2-jd1)/DDDD;
			ddst20 = (jd1-2451545.0)/DDDD;
			ddst2 = ddst20*ddst20;
			ddst3 = ddst1*ddst1;

			// The three precession angles; the polynomials give arcseconds, hence /3600*DR.
			cor1r = ((2306.2181+1.39656*ddst20-0.000139*ddst2)*ddst1 + (0.30188-0.000344*ddst20)*ddst3+0.017998*ddst1*ddst1*ddst1) /3600.0*DR ;
			cor2r = ((2306.2181+1.39656*ddst20-0.000139*ddst2)*ddst1 + (1.09468+0.000066*ddst20)*ddst3+ 0.018203*ddst1*ddst1*ddst1)/3600.0*DR ;
			cor3r = ((2004.3109-0.8533*ddst20-0.000217*ddst2)*ddst1 - (0.42665+0.000217*ddst20)*ddst3- 0.041833*ddst1*ddst1*ddst1)/3600.0*DR ;

			cosza = Math.Cos(cor1r) ;
			sinza = Math.Sin(cor1r) ;
			coszer = Math.Cos(cor2r) ;
			sinzer = Math.Sin(cor2r) ;
			cozetha = Math.Cos(cor3r) ;
			sinzetha = Math.Sin(cor3r) ;

			xxi = cosza*cozetha*coszer - sinza*sinzer ;
			yyi = -sinza*cozetha*coszer - cosza*sinzer ;
			zzi = - sinzetha*coszer ;
			// x1, y1 and z1 are value copies, so a caller may pass the same variables as ref x2,
			// y2, z2; the rows below still read the input vector.
			x2 = x1*xxi + y1*yyi + z1*zzi ;
			xxi = cosza*cozetha*sinzer + sinza*coszer ;
			yyi = -sinza*cozetha*sinzer + cosza*coszer ;
			zzi = -sinzetha*sinzer;
			y2 = x1*xxi + y1*yyi + z1*zzi ;
			xxi = cosza*sinzetha ;
			yyi = -sinza*sinzetha ;
			zzi = cozetha ;
			z2 = x1*xxi + y1*yyi + z1*zzi;
		}
		#endregion precxyz

		#region ephemerides
		// Constants of the light time and of the masses used for the barycentre. UA and CLIGHT are
		// in metres and metres per second; the masses are in solar masses (IAU values).
		private const double DR = Math.PI / 180.0;
		private const double UA = 1.49597870691e11;
		private const double CLIGHT = 2.99792458e8;
		private const double MASS_SOLEIL = 1.0;
		private const double MASS_JUPITER = 1.0 / 1047.3486;
		private const double MASS_SATURNE = 1.0 / 3497.898;
		private const double MASS_URANUS = 1.0 / 22902.98;
		private const double MASS_NEPTUNE = 1.0 / 19412.24;
		// Bodies are numbered Sun 0, Mercury 1 ... Neptune 8, Pluto 9, then the Moon, so LUNE_ELP
		// also sizes the per-body arrays of mc_baryvel.
		private const int LUNE_ELP = 10;

		// Mean orbital elements referred to the ecliptic and equinox J2000 (approximate positions
		// of the major planets, valid 1800-2050): a (AU), e, i, mean longitude L, longitude of the
		// perihelion, longitude of the node (degrees), each followed by its rate per Julian
		// century, indexed by body number. Row 3 is the Earth-Moon barycentre; the rows of the Sun,
		// Mercury, Venus and Mars are not needed and stay empty.
		private static readonly double[][] mc_elements = new double[][] {
			null, null,  null,
			new double[] { 1.00000261, 0.00000562, 0.01671123, -0.00004392, -0.00001531, -0.01294668, 100.46457166, 35999.37244981, 102.93768193, 0.32327364, 0.0, 0.0 },
			null,
			new double[] { 5.20288700, -0.00011607, 0.04838624, -0.00013253, 1.30439695, -0.00183714, 34.39644051, 3034.74612775, 14.72847983, 0.21252668, 100.47390909, 0.20469106 },
			new double[] { 9.53667594, -0.00125060, 0.05386179, -0.00050991, 2.48599187, 0.00193609, 49.95424423, 1222.49362201, 92.59887831, -0.41897216, 113.66242448, -0.28867794 },
			new double[] { 19.18916464, -0.00196176, 0.04725744, -0.00004397, 0.77263783, -0.00242939, 313.23810451, 428.48202785, 170.95427630, 0.40805281, 74.01692503, 0.04240589 },
			new double[] { 30.06992276, 0.00026291, 0.00859048, 0.00005105, 1.77004347, 0.00035372, -55.12002969, 218.45945325, 44.96476227, -0.32241464, 131.78422574, -0.00508664 }
		};

		/// <summary>
		/// Heliocentric position (AU, ecliptic and equinox J2000) of body jplanete at julian day jj,
		/// from its mean elements and Kepler's equation.
		/// </summary>
		private void mc_jd2xyz_planete(double jj, int jplanete, ref double x, ref double y, ref double z)
		{
			double[] p = mc_elements[jplanete];
			double t = (jj - 2451545.0) / 36525.0;
			double a = p[0] + p[1] * t;
			double e = p[2] + p[3] * t;
			double i = (p[4] + p[5] * t) * DR;
			double l = p[6] + p[7] * t;
			double peri = p[8] + p[9] * t;
			double node = (p[10] + p[11] * t) * DR;
			double m = ((l - peri) % 360.0) * DR;
			double w = peri * DR - node;
			// Kepler's equation by Newton's method
			double ecc_anom = m;
			for (int k = 0; k < 20; k++)
			{
				double de = (ecc_anom - e * Math.Sin(ecc_anom) - m) / (1.0 - e * Math.Cos(ecc_anom));
				ecc_anom -= de;
				if (Math.Abs(de) < 1.0e-14) break;
			}
			double xp = a * (Math.Cos(ecc_anom) - e);
			double yp = a * Math.Sqrt(1.0 - e * e) * Math.Sin(ecc_anom);
			double cw = Math.Cos(w), sw = Math.Sin(w), cn = Math.Cos(node), sn = Math.Sin(node), ci = Math.Cos(i), si = Math.Sin(i);
			x = (cw * cn - sw * sn * ci) * xp + (-sw * cn - cw * sn * ci) * yp;
			y = (cw * sn + sw * cn * ci) * xp + (-sw * sn + cw * cn * ci) * yp;
			z = sw * si * xp + cw * si * yp;
		}

		/// <summary>
		/// Geocentric position of the Moon (AU, ecliptic J2000) from the main terms of its
		/// longitude, latitude and horizontal parallax (low precision, about 0.3 degree).
		/// </summary>
		private void mc_jd2xyz_lune(double jj, ref double x, ref double y, ref double z)
		{
			double t = (jj - 2451545.0) / 36525.0;
			double lon = 218.32 + 481267.881 * t
				+ 6.29 * Math.Sin((135.0 + 477198.87 * t) * DR) - 1.27 * Math.Sin((259.3 - 413335.36 * t) * DR)
				+ 0.66 * Math.Sin((235.7 + 890534.22 * t) * DR) + 0.21 * Math.Sin((269.9 + 954397.74 * t) * DR)
				- 0.19 * Math.Sin((357.5 + 35999.05 * t) * DR) - 0.11 * Math.Sin((186.5 + 966404.03 * t) * DR);
			double lat = 5.13 * Math.Sin((93.3 + 483202.02 * t) * DR) + 0.28 * Math.Sin((228.2 + 960400.89 * t) * DR)
				- 0.28 * Math.Sin((318.3 + 6003.15 * t) * DR) - 0.17 * Math.Sin((217.6 - 407332.21 * t) * DR);
			double par = 0.9508 + 0.0518 * Math.Cos((135.0 + 477198.87 * t) * DR) + 0.0095 * Math.Cos((259.3 - 413335.36 * t) * DR)
				+ 0.0078 * Math.Cos((235.7 + 890534.22 * t) * DR) + 0.0028 * Math.Cos((269.9 + 954397.74 * t) * DR);
			// equinox of date to J2000: general precession in longitude
			lon -= 1.396971 * t;
			double r = 6378140.0 / UA / Math.Sin(par * DR);
			x = r * Math.Cos(lat * DR) * Math.Cos(lon * DR);
			y = r * Math.Cos(lat * DR) * Math.Sin(lon * DR);
			z = r * Math.Sin(lat * DR);
		}

		/// <summary>
		/// Heliocentric position of the Earth (AU, ecliptic J2000): the Earth-Moon barycentre less
		/// the Moon's share, the Moon weighing 1/81.30056 of the Earth. Over 1990-2040 the velocity
		/// that mc_baryvel derives from it stays within about 2 m/s of a full planetary theory.
		/// </summary>
		private void mc_jd2xyz_ear(double jj, ref double x, ref double y, ref double z)
		{
			double xl = 0, yl = 0, zl = 0;
			mc_jd2xyz_planete(jj, 3, ref x, ref y, ref z);
			mc_jd2xyz_lune(jj, ref xl, ref yl, ref zl);
			double mu = 1.0 / (1.0 + 81.30056);
			x -= mu * xl;
			y -= mu * yl;
			z -= mu * zl;
		}

		/// <summary>
		/// Barycentric position of the Earth (AU, ecliptic J2000): the heliocentric position plus
		/// the Sun's offset from the barycentre of the Sun and the four giant planets.
		/// </summary>
		private void mc_jd2xyzb_ear(double jj, ref double x, ref double y, ref double z)
		{
			int[] jplanete = { 5, 6, 7, 8 };
			double[] masse = { MASS_JUPITER, MASS_SATURNE, MASS_URANUS, MASS_NEPTUNE };
			double sommass = MASS_SOLEIL;
			for (int i = 0; i < masse.Length; i++) sommass += masse[i];
			mc_jd2xyz_ear(jj, ref x, ref y, ref z);
			for (int i = 0; i < jplanete.Length; i++)
			{
				double xp = 0, yp = 0, zp = 0;
				mc_jd2xyz_planete(jj, jplanete[i], ref xp, ref yp, ref zp);
				x -= masse[i] / sommass * xp;
				y -= masse[i] / sommass * yp;
				z -= masse[i] / sommass * zp;
			}
		}

		/// <summary>
		/// Rotates an ecliptic vector into equatorial axes for the obliquity eps (radians).
		/// </summary>
		private void mc_xyzec2eq(double xec, double yec, double zec, double eps, ref double xeq, ref double yeq, ref double zeq)
		{
			xeq = xec;
			yeq = yec * Math.Cos(eps) - zec * Math.Sin(eps);
			zeq = yec * Math.Sin(eps) + zec * Math.Cos(eps);
		}

		/// <summary>
		/// Geocentric position (AU, equatorial axes of date) of an observer at east longitude
		/// longmpc (radians) with geocentric coordinates rho cos phi' and rho sin phi' in Earth
		/// radii, at julian day jj; the local sidereal time turns it with the Earth.
		/// </summary>
		private void mc_paraldxyzeq(double jj, double longmpc, double rhocosphip, double rhosinphip, ref double dxeq, ref double dyeq, ref double dzeq)
		{
			double t = (jj - 2451545.0) / 36525.0;
			double tsl = 280.46061837 + 360.98564736629 * (jj - 2451545.0) + 0.000387933 * t * t - t * t * t / 38710000.0;
			tsl = (tsl % 360.0) * DR + longmpc;
			double re = 6378140.0 / UA;
			dxeq = re * rhocosphip * Math.Cos(tsl);
			dyeq = re * rhocosphip * Math.Sin(tsl);
			dzeq = re * rhosinphip;
		}

		/// <summary>
		/// Precesses right ascension and declination (radians) from julian day jd1 to jd2.
		/// </summary>
		private void mc_precad(double jd1, double asd1, double dec1, double jd2, ref double asd2, ref double dec2)
		{
			double x = 0, y = 0, z = 0;
			mc_precxyz(jd1, Math.Cos(dec1) * Math.Cos(asd1), Math.Cos(dec1) * Math.Sin(asd1), Math.Sin(dec1), jd2, ref x, ref y, ref z);
			asd2 = Math.Atan2(y, x);
			if (asd2 < 0) asd2 += 2.0 * Math.PI;
			dec2 = Math.Asin(Math.Max(-1.0, Math.Min(1.0, z)));
		}

		/// <summary>
		/// Geocentric coordinates rho sin phi' and rho cos phi' (Earth radii) of a site at geodetic
		/// latitude (degrees) and altitude (metres) on the IAU 1976 ellipsoid.
		/// </summary>
		private void mc_latalt2rhophi(double latitude, double altitude, ref double rhosinphip, ref double rhocosphip)
		{
			double ba = 0.99664719;
			double phi = latitude * DR;
			double u = Math.Atan(ba * Math.Tan(phi));
			double h = altitude / 6378140.0;
			rhosinphip = ba * Math.Sin(u) + h * Math.Sin(phi);
			rhocosphip = Math.Cos(u) + h * Math.Cos(phi);
		}
		#endregion ephemerides

		#region sideral_time
		/// <summary>
		/// d may carry a day fraction, and the Gregorian term b is always applied. Example: d=1.5,
		/// m=1, y=2000 gives m=13, y=1999, b=-13 and JD 2451545.0.
		/// </summary>
		public double date2jd(double d, int m, int y)
		{
			double jd;

			if ((m==1) || (m==2))
			{
				y -= 1;
				m += 12;
			}
			int a = (int) (y/100); 
			int b = 2-a+(int)(a/4);
			jd = Math.Floor(365.25*(y+4716)) + Math.Floor(30.6001*(m+1)) + b - 1524.5 + d ;
			return(jd);
		}
		/// <summary>
		/// Uses the date fields as given, with no time zone conversion; milliseconds are dropped.
		/// </summary>
		public double date2jd(DateTime date)
		{
			int day = date.Day;
			int month = date.Month;
			int year = date.Year;
			int hour = date.Hour;
			int minute = date.Minute;
			int second = date.Second;
			double d = day + ( hour + minute/60.0000 + second/3600.0000 ) /24 ;
			int m = month ;
			int y = year ;

			if ((m==1) || (m==2))
			{
				y -= 1;
				m += 12;
			}
			int a = (int) (y/100); 
			int b = 2-a+(int)(a/4);
			double jd = Math.Floor(365.25*(y+4716)) + Math.Floor(30.6001*(m+1)) + b - 1524.5 + d ;
			return(jd);
		}

		public void jd2date(double jj, ref double jour, ref int mois, ref int annee)
		{
			const double Gregorian = 2299161.0d;
			double b=0;
			// Julian days start at noon, so half a day is added before splitting into integer and
			// fraction.
			jj += 0.5d;
			double z = Math.Floor(jj);
			double f = jj - z;
			// Below JD 2299161 the Julian calendar is used.
			if(z >= Gregorian )
			{
				double alpha = Math.Floor(((z - 1867216.25d) / 36524.25d));
				b = z + 1 + alpha - Math.Floor(alpha/4);
			}
			else
			{
				b = z;
			}
			double c = b + 1524;
			double d = Math.Floor((c - 122.1d)/365.25d);
			double u = Math.Floor(365.25d*d);
			double e = Math.Floor((c-u)/30.6001d);
			jour = c - u - Math.Floor(30.6001d*e) + f;
			mois = (int)(( e < 14) ?  e-1 : e-13);
			annee = (int)((mois>2)? (d - 4716) : (d - 4715));
		}
		private void sideral_time(double longitude, double latitude, double alpha, double delta, double jour, int mois, int annee, 
			ref double sideral, ref double horaire, ref double azimut, 
			ref double hauteur, ref double masse, ref double paralactic)
		{
			double jd = date2jd(jour, mois, annee);
			// The century count for the t squared and t cubed terms uses 0h of the day; the linear
			// term uses the full jd.
			double jd_t = date2jd((int)jour, mois, annee);
			double t=(jd_t-2451545.0)/36525;
			double sid = 280.46061837 + 360.98564736629 *(jd-2451545.0) + 0.000387933 * t*t - Math.Pow(t,3)/38710000.0; 
			double T=(jd-2451545.0)/36525;
			double Omega=125.04452-1934.136261*T+0.0020708*Math.Pow(T,2)+Math.Pow(T,3)/327270;
			double L=280.4665+36000.7698*T;
			double L_=218.3165+481267.8813*T;
			Omega=Omega*Math.PI/180.0;
			L=L*Math.PI/180.0;
			L_=L_*Math.PI/180.0;
			double dpsi=-17.2*Math.Sin(Omega)-1.32*Math.Sin(2*L)-0.23*Math.Sin(2*L_)+0.21*Math.Sin(2*Omega);
			// Nutation in longitude (arcseconds) times the cosine of the obliquity gives the
			// equation of the equinoxes, turned into degrees.
			sid = sid + dpsi/3600.0*Math.Cos(23.44*Math.PI/180.0); ;
			// The cast truncates toward zero, so a negative sid stays negative here and is lifted
			// by the next line.
			sid = sid - (int)(sid/360.0)*360.0;
			if(sid < 0.0) sid = 360.0 + sid;
			sideral = sid;
			// Hour angle with longitude positive west; a single addition of 360 only lifts values
			// down to -360.
			double hd = sid - longitude - alpha;
			if(hd < 0.0) hd = 360.0 + hd;
			horaire = hd;
			hd *= Math.PI/180.0 ; 
			latitude *= Math.PI/180.0 ;
			delta *= Math.PI/180.0 ;
			double sinaz = Math.Sin(hd);
			// Azimuth is measured from south, increasing toward west.
			double cosaz = Math.Cos(hd)*Math.Sin(latitude) - Math.Tan(delta)*Math.Cos(latitude) ;
			double az = Math.Atan2(sinaz, cosaz) * 180.0 / Math.PI ;
			azimut = az;
			double sinah = Math.Sin(latitude)*Math.Sin(delta) + Math.Cos(latitude)*Math.Cos(delta)*Math.Cos(hd)  ;
			double ah = Math.Asin(sinah) * 180.0 / Math.PI ;
			hauteur = ah;
			double m0,m1;
			// Exactly zero altitude returns 999 instead of an infinite secant; any other altitude,
			// negative included, uses sec z with a cubic correction. At 30 degrees sec z = 2 and
			// m1 is about 1.9945.
			if(ah != 0.0)
			{
				m0 = 1.0 / Math.Cos((90.0 - ah) * Math.PI / 180.0) ; 
				m1 = m0 - 0.0018167 * (m0 - 1) - 0.002875 * (m0 - 1) * (m0 - 1) - 0.000808 * (m0 - 1) * (m0 - 1) * (m0 - 1);
			}
			else
			{
				m1=999.0 ;
			}
			masse = m1;
			// Parallactic angle in degrees.
			paralactic = 57.29577951308232 * Math.Atan2(Math.Sin(hd),  Math.Cos(delta)*Math.Tan(latitude) -  Math.Sin(delta)*Math.Cos(hd)); 
		}
		/// <summary>
		/// Low-precision annual plus diurnal velocity along the line of sight, and the light time
		/// tl in days; t counts whole years from 1900.
		/// </summary>
		private void hec2(double longitude, double latitude, double alpha, double delta, double jour, int mois, int annee, 
			ref double vitesse, ref double a, ref double h,ref double airmass, ref double para,ref double jdh, ref double correction)
		{
			double sid=0, horaire=0, azimut=0, hauteur=0, masse=0, paralactic=0;
			double epoch = 2000.0;

			double lat = latitude*Math.PI/180.0;
			double jd = date2jd(jour,mois,annee);
			double alp = alpha*Math.PI/180.0;
			double del = delta*Math.PI/180.0;

			double an = annee;
			double t = an - 1900.0;
			double dt = an - epoch;
			double t0 = epoch - 1900.0;

			// obliquite de l'ecliptique a l'epoque et a la date
			double eps0 = 0.409319743 - 2.2711e-6*t0;
			double eps = 0.409319743 - 2.2711e-6*t;

			// excentricite et longitude du perihelie de l'orbite terrestre
			double em = 0.01675104 - 4.18e-7*t;
			double peri = 4.90822932 + 0.00030005263*t;

			// anomalie moyenne
			double nmoy = 0.01720197;
			double lmoy = 4.88692176;
			double mmc = nmoy*(jd - 2415020.3135 - 365.24219572*t + (lmoy - peri)/nmoy);

			// equation de Kepler
			double ecc_anom = mmc;
			double prev;
			// Fixed-point iteration of Kepler's equation; it converges because em is far below 1.
			do
			{
				prev = ecc_anom;
				ecc_anom = mmc + em*Math.Sin(ecc_anom);
			} while (Math.Abs(ecc_anom - prev) > 1.0e-10);

			// anomalie vraie
			double s = Math.Sin(0.5*ecc_anom);
			double c = Math.Cos(0.5*ecc_anom);
			double anom;
			// The half-angle tangent is undefined at c = 0, where the true anomaly is pi.
			if (c == 0.0)
				anom = Math.PI;
			else
				anom = 2.0*Math.Atan(Math.Sqrt((1.0+em)/(1.0-em))*s/c);

			// precession des coordonnees de l'objet
			double prec = 0.00024368674107 + 1.07871e-9*t;
			double pm = prec*Math.Sin(eps0);
			double axd = alp + dt*(pm*Math.Sin(alp)*Math.Sin(del))/Math.Cos(del) + prec*Math.Cos(eps0);
			double ayd = del + pm*dt*Math.Cos(alp);

			// sideral_time receives the unprecessed alpha and delta in degrees.
			sideral_time(longitude, latitude, alpha, delta, jour, mois, annee, ref sid, ref horaire, ref azimut, ref hauteur, ref masse, ref paralactic);

			// vitesse orbitale projetee dans la direction de l'objet
			double cosd = Math.Cos(ayd);
			double vlong = peri + anom;
			double xcos = cosd*Math.Cos(axd);
			double ycos = cosd*Math.Sin(axd)*Math.Cos(eps) + Math.Sin(ayd)*Math.Sin(eps);
			double w = 1.0 - em*em;
			double sv = Math.Sin(vlong);
			double cv = Math.Cos(vlong);
			double vorb = 29.78447/Math.Sqrt(w);
			double vy = vorb*(sv + em*Math.Sin(peri));
			double vz = -vorb*(cv + em*Math.Cos(peri));
			double vann = xcos*vy + ycos*vz;

			// temps de lumiere (jours)
			double tl = -0.005775518379*w/(1.0+em*Math.Cos(anom))*(cv*xcos + sv*ycos);

			// correction diurne
			double ha = horaire*Math.PI/180.0;
			double vdiurne = -0.46510914*cosd*Math.Sin(ha)*Math.Cos(lat);

			jdh = jd + tl;
			correction = tl;
			vitesse = vann + vdiurne;
			a = azimut;
			h = hauteur;
			para = paralactic;
			airmass = masse;
		}

		public double dms2dd(double sign, int h, int m, double s)
		{
			// Equals h + sign*(m + s/60)/60, so h must carry the same sign: sign=-1, h=-20, m=30,
			// s=0 gives -20.5.
			return( sign * ( sign * h + (m + s / 60.0) / 60.0 ) );
		}
		/// <summary>
		/// The sign comes from h, so a value between -1 and 0 cannot be given as negative.
		/// </summary>
		private double dms2dd0(double h,double m, double s)
		{
			double sign;
			if(h < 0.0)
				sign = -1;
			else
				sign = 1;
			return(sign * ( sign * h + (m + s / 60.0) / 60.0 ) );
		}
		public void compute_helio(double jour, int mois, int annee, double ad, double dec, double longitude, double latitude, double altitude, 
			ref double vitesse_helio, ref double vitesse_bary, ref double a, ref double h, ref double airmass, ref double para, ref double jd_h, ref double jd_b)
		{
			double hd0, pd0, hd, pd;
			double vh=0;
			hd0 = ad*15.0;
			pd0 = dec;
			double corr=0;
			// hec2 counts longitude positive west, so the east-positive input is negated; ad is in
			// hours and hd0 in degrees.
			hec2( -longitude, latitude, hd0, pd0, jour, mois, annee, ref vh, ref a, ref h, ref airmass, ref para, ref jd_h, ref corr);
			hd = hd0*Math.PI/180.0;
			pd = pd0*Math.PI/180.0;
			double jd = date2jd(jour,mois,annee);
			double jd2000=2451545.0;
			double hd_p=0.0;
			double pd_p=0.0;
			// Precesses the J2000 position to the date before mc_baryvel uses it.
			mc_precad(jd2000, hd, pd, jd, ref hd_p, ref pd_p);
			longitude *= Math.PI/180.0;
			latitude *= Math.PI/180.0 ;
			double phirad = 0.0;
			double rho = 0;
			// Latitude goes back to degrees here; longitude stays in radians for mc_baryvel.
			mc_latalt2rhophi( latitude * 180.0/Math.PI , altitude , ref phirad , ref rho);
			double x_h = 0;
			double y_h = 0;
			double z_h = 0;
			double vx_h = 0;
			double vy_h = 0;
			double vz_h = 0;
			double v_h=0.0;
			double hjd = 0;
			double x_b = 0;
			double y_b = 0;
			double z_b = 0;
			double vx_b = 0;
			double vy_b = 0;
			double vz_b = 0;
			double v_b = 0;
			double bjd = 0;
			mc_baryvel( jd , longitude , rho , phirad , hd_p , pd_p ,
					ref x_h , ref  y_h , ref  z_h ,
					ref vx_h , ref  vy_h ,  ref vz_h ,
					ref v_h , ref  hjd ,
					ref x_b , ref  y_b, ref z_b , ref vx_b ,ref  vy_b, ref vz_b ,
					ref v_b , ref  bjd );
			// This value is the AU in km, so AU/day times it over 86400 gives km/s; the batch run
			// multiplies by 1000 for m/s.
			double ms2au=1.49597870691E8;
			vitesse_helio=v_h*ms2au/86400;
			vitesse_bary=v_b*ms2au/86400;
			// This replaces the jd_h set by hec2, so the returned HJD comes from mc_baryvel; hec2
			// still supplies a, h, airmass and para.
			jd_h=hjd;
			jd_b=bjd;
		}

		/// <summary>
		/// Reads the file twice: first to reject one with no non-blank lines, then to process each
		/// line, which must have exactly 6 whitespace-separated fields.
		/// </summary>
		public void test_compute_helio()
		{
			System.IO.StreamReader sr;
			string myfic = @"c:\51peg\51peg_BERV_1.dat" ;
			sr = new System.IO.StreamReader(myfic);
			string ligne;
			int LG=0;
			while(true)
			{
				ligne=sr.ReadLine();
				if(ligne==null) break;
				ligne=ligne.Trim();
				if(ligne.Length==0) continue;
				LG++;
				continue;
			}
			sr.Close();
			sr.Dispose();
			if(LG == 0)
			{
				System.Windows.Forms.MessageBox.Show("Le fichier " + myfic + " est vide.", Global.APPLICATION , MessageBoxButtons.OK , MessageBoxIcon.Error);
				sr.Close();
				sr.Dispose();
				return ;
			}

			string fileout=@"c:\51peg\_51peg_ANNUAL_DIURNAL_LUNAR_BARY.dat";
			System.IO.StreamWriter sw=new System.IO.StreamWriter( fileout );


			int NCOLS=6;
			string[] words ;
			char[] separat = {' ' , '\t' };
			sr = new System.IO.StreamReader(myfic);
			LG=0;
			double ph1=0;
			while(true)
			{
				ligne=sr.ReadLine();
				if(ligne==null) break;
				ligne=ligne.Trim();
				if(ligne.Length==0) continue;
				words=ligne.Split( separat , StringSplitOptions.RemoveEmptyEntries);
				if(words.Length!=NCOLS)
				{
					System.Windows.Forms.MessageBox.Show("Le nombre de colonnes est différent de " + NCOLS + "\r\ndans la ligne : " + ligne + "\r\ndu fichier : " + myfic, Global.APPLICATION , MessageBoxButtons.OK , MessageBoxIcon.Error);
					sr.Close();
					sr.Dispose();
					return ;
				}
				// Field 0 is passed as the year, field 1 as the month argument, field 2 plus field
				// 3 over 24 as the fractional day; fields 4 and 5 do not enter the computation.
				// Convert parses with the current culture.
				double f0=Convert.ToDouble(words[5]);
				double jj=Convert.ToDouble(words[2]) + Convert.ToDouble(words[3])/24.0;
				int jour=Convert.ToInt32(words[1]);
				int annee=Convert.ToInt32(words[0]);
				// 22h57m27.98 s +20°46′07.791
				double ad = dms2dd(1, 22, 57, 27.98);
				double dec = dms2dd(1, 20, 46, 7.791);
				double longitude=5.712222;
				double latitude=43.931667;
				double altitude=650.0;
				double vitesse_helio=0.0;
				double vitesse_bary=0.0;
				double a=0.0;
				double h=0.0;
				double airmass=0.0;
				double para=0.0;
				double jd_h=0.0;
				double jd_b=0.0;
				compute_helio( jj , jour , annee , ad , dec , longitude, latitude, altitude, 
					ref vitesse_helio, ref vitesse_bary, ref a, ref h, ref airmass, ref para, ref jd_h, ref jd_b);
				// LG was reset before this loop, so ph1 is the first line's BJD and f1 counts days
				// from it.
				if(LG==0) ph1=jd_b;
				double f1=jd_b-ph1;
				double v1=1000*vitesse_bary;
				// These formats have no integer digit, so values below 1 print without a leading
				// zero, as ".50000".
				string s1 = f1.ToString(".00000") + " " + v1.ToString(".00");
				sw.WriteLine( s1);
				LG++;
				continue;
			}
			sr.Close();
			sr.Dispose();
			sw.Flush();
			sw.Close();
		}

		#endregion sideral_time

	}
}
