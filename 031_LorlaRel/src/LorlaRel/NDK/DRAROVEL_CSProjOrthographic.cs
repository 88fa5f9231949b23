/*
 * Projects a unit sphere orthographically onto the plane tangent at the latitude of origin.
 * datumChanged sorts the origin into one of four modes: 0 for the north pole, 1 for the south
 * pole, 2 for the equator and 3 for any other latitude. sinPhi0 and cosPhi0 are set only in mode
 * 3. Project3D_Ref and Unproject3D_Ref both switch on mode, and both reject points they cannot map
 * with FError = 100 and the 1.7e+308 pair.
 */
using System;

namespace LorlaRel.NDK
{
	public class DRAROVEL_CSProjOrthographic : DRAROVEL_CSProjAbstract
	{
		
		internal double sinPhi0;
		internal double cosPhi0;internal int mode;
		
		/// <inheritdoc/>
		protected internal override void datumChanged()
		{
			var self = this;base.datumChanged();
			
			// An origin within 1e-10 of ±π/2 counts as a pole; set_Validity runs after the mode
			// choice on every branch.
			if(LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.Abs(FLatitudeOfOrigin) - 1.5707963267948966) <= 1e-10)
			{
				if(FLatitudeOfOrigin < 0)mode = 1;
				 
				else mode = 0;
			
				
			}
			else if(LorlaRel.RTL.__Global.Abs(FLatitudeOfOrigin) > 1e-10){mode = 3;LorlaRel.RTL.__Global.SinCos(FLatitudeOfOrigin,ref sinPhi0,ref cosPhi0);}
			
			 
			else mode = 2;self.set_Validity(FParameters.CentralMeridian,1.570621793869697,FParameters.LatitudeOfOrigin,1.570621793869697);
			
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg"></param>
		/// <param name="_wkt"></param>
		public DRAROVEL_CSProjOrthographic( int _epsg, string _wkt ):base(_epsg,_wkt)
		{
			FSubtype = DRAROVEL_CSProjType.Azimuthal;
			FParametersSet = 15;
			FIsPureCylindrical = false;FIsRevertible = true;FIsEllipsoid = false;FIsSpheroid = true;
			FDescription = "";
			datumChanged();
			
		}
		
		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			var self = this;DRAROVEL_CSProjAbstract copy = new DRAROVEL_CSProjOrthographic(self.EPSG,self.WKT);return copy;
			
		}
		
		/// <inheritdoc/>
		public override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			var self = this;
			double cosLambda,cosPhi,northing,
			lambda = 0,phi = 0;
			self.projectPre(_coords,ref lambda,ref phi);
			if(!FParametersValid){self.projectPost(ref _coords, 1.7e+308,1.7e+308);return;}
			cosPhi = LorlaRel.RTL.__Global.Cos(phi);cosLambda = LorlaRel.RTL.__Global.Cos(lambda);
			switch(mode)
			{
				case 2:
					
					// cos φ·cos λ is the cosine of the distance from an origin at latitude 0, so a
					// negative value marks the far hemisphere.
					if(cosPhi*cosLambda < -1e-10)
					{
						FError = 100;
						self.projectPost(ref _coords, 1.7e+308,1.7e+308); return;
					}
					
					northing = LorlaRel.RTL.__Global.Sin(phi);
					
					break;
				case 3:
					northing = LorlaRel.RTL.__Global.Sin(phi);
					
					// The same far-side test for an oblique origin, with the full spherical cosine
					// of the distance.
					if(sinPhi0*northing + cosPhi0*cosPhi*cosLambda < -1e-10)
					{
						FError = 100;
						self.projectPost(ref _coords, 1.7e+308,1.7e+308); return;
					}
					
					northing = cosPhi0*northing - sinPhi0*cosPhi*cosLambda;
					
					break;
				case 0:
				case 1:
					// At the north pole the flip places longitude 0 below the origin; for example,
					// φ = 0, λ = 0 gives x = 0, y = −1.
					if(mode == 0)cosLambda = -cosLambda;
					// A point more than π/2 (plus 1e-10) in latitude from the pole lies on the far
					// hemisphere.
					if(LorlaRel.RTL.__Global.Abs(phi - FLatitudeOfOrigin) - 1e-10 > 1.5707963267948966)
					{
						FError = 100;
						self.projectPost(ref _coords, 1.7e+308,1.7e+308); return;
					}
					
					northing = cosPhi*cosLambda;
					
					break;
				default:northing = 0;break;
			}
			double x = cosPhi*LorlaRel.RTL.__Global.Sin(lambda);
			double y = northing;self.projectPost(ref _coords, x, y);
		}
		
		/// <inheritdoc/>
		public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			var self = this;
			double rho,cosC,sinC,lambda,phi,
				x = 0,y = 0;
			self.unprojectPre(_coords,ref x,ref y);
			rho = LorlaRel.RTL.__Global.Hypot(x,y);
			// On the unit sphere rho equals the sine of the angular distance c. A rho beyond 1 +
			// 1e-10 is off the disc, and one just above 1 is clamped so that the square root stays
			// real.
			sinC = rho;
			if(sinC > 1)
			{
				if(sinC - 1 > 1e-10)
				{
					FError = 100;
					self.unprojectPost(ref _coords, 1.7e+308,1.7e+308); return;
				}
				sinC = 1;
			}
			cosC = LorlaRel.RTL.__Global.Sqrt(1 - sinC*sinC);
			if(LorlaRel.RTL.__Global.Abs(rho) <= 1e-10){phi = FLatitudeOfOrigin;lambda = 0;}
			else
			{
				switch(mode)
				{
					case 0:
						
						// Undoes the y flip that mode 0 applies when projecting; for example, rho
						// = 0.5 gives φ = acos(0.5) = π/3.
						y = -y;
						
						phi = LorlaRel.RTL.__Global.ArcCos(sinC);
						
						break;
					case 1: phi = -LorlaRel.RTL.__Global.ArcCos(sinC);break;
					case 2:
					case 3:
					// In modes 2 and 3, phi first holds the sine of the latitude, and x and y
					// become the atan2 arguments for longitude. A sine at or past ±1 from rounding
					// becomes ±π/2 instead of going to ArcSin.
					if(mode == 2)
					{
						phi = y*sinC/rho;
						
						x *= sinC;
						
						y = cosC*rho;
						
					}
					else{phi = cosC*sinPhi0 + y*sinC*cosPhi0/rho;y = (cosC - sinPhi0*phi)*rho;x *= sinC*cosPhi0;}
					
					if(LorlaRel.RTL.__Global.Abs(phi) >= 1)
					{
						if(phi < 0)phi = -1.5707963267948966; 
						 else phi = 1.5707963267948966;
						
					}
					else phi = LorlaRel.RTL.__Global.ArcSin(phi);
					break;
					
					default:phi = 0;break;
				}
				// With y = 0 in modes 2 and 3, longitude is ±π/2 by the sign of x, or 0 when x is
				// also 0.
				if(y == 0 && (mode == 3 || mode == 2))
				{
					if(x == 0)lambda = 0;
					 else if(x < 0)lambda = -1.5707963267948966; else lambda = 1.5707963267948966;
					
				}
				else lambda = LorlaRel.RTL.__Global.ArcTan2(x,y);
			}
			self.unprojectPost(ref _coords, lambda,phi);
		}
		
		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_CSProjOrthographic.MetaClass.Instance;
		}
		
		
		/// <prodoc>
		/// Class holding MetaObject related to the actual projection.
		/// </prodoc>
		public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
			/// <summary>
			/// Create the object instance.
			/// </summary>
			public static readonly DRAROVEL_CSProjOrthographic.MetaClass Instance;
			/// <summary>
			/// Constructor.
			/// </summary>
			protected internal MetaClass()
			{
			}
			static MetaClass()
			{
				Instance = new DRAROVEL_CSProjOrthographic.MetaClass();
				
			}
			/// <inheritdoc/>
			public override System.Type ActualType()
			{
				return  typeof(DRAROVEL_CSProjOrthographic);
				
			}
			/// <inheritdoc/>
			public override object @new(int _epsg,string _wkt)
			{
				return new DRAROVEL_CSProjOrthographic(_epsg,_wkt);
				
			}
		}
		
	}
}
