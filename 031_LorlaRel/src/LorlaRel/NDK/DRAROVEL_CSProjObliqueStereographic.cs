/*
 * Maps geodetic latitude and longitude to plane coordinates in two stages. First, gauss moves the
 * point onto a conformal sphere. Then the stereographic formulas project that sphere from the
 * conformal origin. initGauss, run from datumChanged, fills the Gauss constants that gauss and
 * inverseGauss read, so datumChanged must run before any projection; the constructor calls it.
 * Unproject3D_Ref inverts the stereographic stage and passes the conformal latitude to
 * inverseGauss, which iterates back to geodetic latitude.
 */
using System;

namespace LorlaRel.NDK
{
	public class DRAROVEL_CSProjObliqueStereographic : DRAROVEL_CSProjAbstract
	{
		/// <summary>
		/// Lets the static inverseGauss reach the owner's constants and write its failure result
		/// into the working coordinates; Unproject3D_Ref copies them back in its finally block.
		/// </summary>
		internal struct UnprojectLocals
		{
			public DRAROVEL_CSProjObliqueStereographic owner;public DRAROVEL_Point3D _coords;
		}
		internal double conformalLatOrigin;
		internal double cosChi0;
		internal double sinChi0;
		internal double twoR;
		internal double gaussN;
		internal double gaussC;
		internal double eccentricity;
		internal double halfNE;
		/// <summary>
		/// Returns ((1 − esinp)/(1 + esinp)) raised to exponent; with esinp = 0 it is 1 for any
		/// exponent.
		/// </summary>
		internal double eccentricityFactor(double esinp,double exponent)
		{
			double result = LorlaRel.RTL.__Global.Power((1 - esinp)/(1 + esinp),exponent);return result;
		}
		/// <summary>
		/// Computes radius = √(1 − e²)/(1 − e²·sin²phi0), gaussN = √(1 + e²·cos⁴phi0/(1 − e²)) and
		/// chi0 = asin(sin phi0/gaussN), then picks gaussC so that gauss maps phi0 exactly onto
		/// chi0. With e = 0 the radius, gaussN and gaussC are all 1 and chi0 = phi0.
		/// </summary>
		internal void initGauss(double e,double phi0,ref double chi0,ref double radius)
		{
			var self = this;double sinPhi = default(double);double cosPhi = default(double);double es = e*e;
			// From here cosPhi holds cos²phi0, so the product in the gaussN line is the fourth
			// power.
			eccentricity = e;LorlaRel.RTL.__Global.SinCos(phi0,ref sinPhi,ref cosPhi);cosPhi *= cosPhi;
			radius = LorlaRel.RTL.__Global.Sqrt(1 - es)/(1 - es*sinPhi*sinPhi);
			gaussN = LorlaRel.RTL.__Global.Sqrt(1 + es*cosPhi*cosPhi/(1 - es));
			chi0 = LorlaRel.RTL.__Global.ArcSin(sinPhi/gaussN);halfNE = 0.5*gaussN*e;
			gaussC = (LorlaRel.RTL.__Global.Tan(0.5*chi0 + 0.7853981633974483)/(LorlaRel.RTL.__Global.Power(LorlaRel.RTL.__Global.Tan(0.5*phi0 + 0.7853981633974483),gaussN)*self.eccentricityFactor(eccentricity*sinPhi,halfNE)));
		}
		/// <summary>
		/// Replaces phi with the conformal latitude and multiplies lambda by gaussN; inverseGauss
		/// undoes both.
		/// </summary>
		internal void gauss(ref double lambda,ref double phi)
		{
			var self = this;
			phi = 2*LorlaRel.RTL.__Global.ArcTan(gaussC*LorlaRel.RTL.__Global.Power(LorlaRel.RTL.__Global.Tan(0.5*phi + 0.7853981633974483),gaussN)*self.eccentricityFactor(eccentricity*LorlaRel.RTL.__Global.Sin(phi),halfNE)) - 1.5707963267948966;lambda = gaussN*lambda;
		}
		/// <inheritdoc/>
		protected internal override void datumChanged()
		{
			var self = this;double radius = default(double);
			
			base.datumChanged();FScaleFactor = FParameters.ScaleFactor;
			// initGauss must come before SinCos because it writes conformalLatOrigin; twoR is the
			// diameter of the conformal sphere.
			self.initGauss(FEccentricity,FLatitudeOfOrigin,ref conformalLatOrigin,ref radius);LorlaRel.RTL.__Global.SinCos(conformalLatOrigin,ref sinChi0,ref cosChi0);twoR = 2*radius;
			self.set_Validity(FParameters.CentralMeridian,1.570621793869697,-3.141418120664594,3.141418120664594,0,1.570621793869697,-3.141418120664594,3.141418120664594);
			
		}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg"></param>
		/// <param name="_wkt"></param>
		public DRAROVEL_CSProjObliqueStereographic( int _epsg, string _wkt ):base(_epsg,_wkt)
		{
			FSubtype = DRAROVEL_CSProjType.Azimuthal;
			FParametersSet = 271;
			FIsPureCylindrical = false;FIsRevertible = true;FIsEllipsoid = true;FIsSpheroid = false;
			FDescription = "(Rousilhe)";
			datumChanged();
			
		}
		
		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			// The copy is rebuilt from EPSG and WKT, so its constructor recomputes the constants.
			var self = this;DRAROVEL_CSProjAbstract copy = new DRAROVEL_CSProjObliqueStereographic(self.EPSG,self.WKT);return copy;
			
		}
		
		/// <inheritdoc/>
		public override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			var self = this;
			double cosChi = default(double),sinChi = default(double),cosLambda,k,
			lambda = 0,phi = 0;
			self.projectPre(_coords,ref lambda,ref phi);
			if(!FParametersValid){self.projectPost(ref _coords, 1.7e+308,1.7e+308);return;}
			self.gauss(ref lambda,ref phi);
			LorlaRel.RTL.__Global.SinCos(phi,ref sinChi,ref cosChi);
			// The denominator is 1 plus the cosine of the angular distance from the origin. It is
			// 2 at the origin, giving k = FScaleFactor·radius, and it falls to 0 at the antipodal
			// point.
			cosLambda = LorlaRel.RTL.__Global.Cos(lambda);k = FScaleFactor*twoR/(1 + sinChi0*sinChi + cosChi0*cosChi*cosLambda);
			double x = k*cosChi*LorlaRel.RTL.__Global.Sin(lambda);
			double y = k*(cosChi0*sinChi - sinChi0*cosChi*cosLambda);self.projectPost(ref _coords, x, y);
		}
		
		/// <inheritdoc/>
		public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			var self = this;
			UnprojectLocals locals = new UnprojectLocals();
			locals.owner = this;locals._coords = _coords;
			try
			{
				double rho,c,sinC = default(double),cosC = default(double),lambda,chi,
					x = 0,y = 0;
				self.unprojectPre(locals._coords,ref x,ref y);x /= FScaleFactor;y /= FScaleFactor;
				rho = LorlaRel.RTL.__Global.Hypot(x,y);
				// At rho = 0 the divisions by rho are undefined, so the origin maps straight to
				// the conformal origin latitude with lambda 0.
				if(rho != 0)
				{
					// c is the angular distance from the origin; for example, rho = twoR gives c =
					// 2·atan(1) = π/2.
					c = 2*LorlaRel.RTL.__Global.ArcTan2(rho,twoR);LorlaRel.RTL.__Global.SinCos(c,ref sinC,ref cosC);
					chi = LorlaRel.RTL.__Global.ArcSin(cosC*sinChi0 + y*sinC*cosChi0/rho);
					lambda = LorlaRel.RTL.__Global.ArcTan2(x*sinC,rho*cosChi0*cosC - y*sinChi0*sinC);
				}
				else {chi = conformalLatOrigin;lambda = 0;}
				inverseGauss(ref locals,ref lambda,ref chi);
				self.unprojectPost(ref locals._coords, lambda,chi);
			}
			finally{_coords = locals._coords;}
		}
		
		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_CSProjObliqueStereographic.MetaClass.Instance;
		}
		
		internal static double localEccentricityFactor(ref UnprojectLocals _locals,double esinp,double exponent)
		{
			double result = LorlaRel.RTL.__Global.Power((1 - esinp)/(1 + esinp),exponent);return result;
		}
		
		/// <summary>
		/// k undoes the power and constant of gauss. The loop then solves latitude =
		/// 2·atan(k·factor(latitude)) − π/2 by fixed-point iteration, starting from the conformal
		/// latitude. With eccentricity 0 the first pass returns the input and the loop stops at
		/// once.
		/// </summary>
		internal static void inverseGauss(ref UnprojectLocals _locals,ref double lambda,ref double phi)
		{
			var self = _locals.owner;double longitude = lambda/self.gaussN,latitude = default(double),previous;int
				iterations;double k = LorlaRel.RTL.__Global.Power(LorlaRel.RTL.__Global.Tan(0.5*phi + 0.7853981633974483)/self.gaussC,1/self.gaussN);
			previous = phi;iterations = 20;latitude = 0;
			for(;iterations > 0;iterations--)
			{
				latitude = 2*LorlaRel.RTL.__Global.ArcTan(k*localEccentricityFactor(ref _locals,self.eccentricity*LorlaRel.RTL.__Global.Sin(previous),-0.5*self.eccentricity)) - 1.5707963267948966;
				if(LorlaRel.RTL.__Global.Abs(latitude - previous) < 1e-14)break;
				previous = latitude;
			}
			// Reached only when 20 passes never changed by less than 1e-14; lambda and phi are
			// then left as they came in.
			if(iterations == 0)
			{
				self.FError = 100;
				self.projectPost(ref _locals._coords, 1.7e+308,1.7e+308); return;
			}
			lambda = longitude;phi = latitude;
			
		}
		
		/// <prodoc>
		/// Class holding MetaObject related to the actual projection.
		/// </prodoc>
		public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
			/// <summary>
			/// Create the object instance.
			/// </summary>
			public static readonly DRAROVEL_CSProjObliqueStereographic.MetaClass Instance;
			/// <summary>
			/// Constructor.
			/// </summary>
			protected internal MetaClass()
			{
			}
			/// <summary>
			/// Creates the single shared Instance that GetMetaClass returns.
			/// </summary>
			static MetaClass()
			{
				Instance = new DRAROVEL_CSProjObliqueStereographic.MetaClass();
				
			}
			/// <inheritdoc/>
			public override System.Type ActualType()
			{
				return  typeof(DRAROVEL_CSProjObliqueStereographic);
				
			}
			/// <inheritdoc/>
			public override object @new(int _epsg,string _wkt)
			{
				return new DRAROVEL_CSProjObliqueStereographic(_epsg,_wkt);
				
			}
		}
		
	}
}
