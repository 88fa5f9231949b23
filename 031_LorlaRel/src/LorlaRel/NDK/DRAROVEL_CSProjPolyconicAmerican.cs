/*
 * Maps each parallel to a circular arc. At latitude φ the point sits at angle λ·sin φ on a circle
 * of radius ms (cot φ on the sphere) centred on the y axis. datumChanged stores ml0 and, for an
 * ellipsoid, the enFactors that zNPL reads; the constructor calls it before any use.
 * Unproject3D_Ref has no closed form, so it solves for latitude by iteration and then recovers
 * longitude from x. Failures set FError = 100 and output the 1.7e+308 pair.
 */
using System;

namespace LorlaRel.NDK
{
	public class DRAROVEL_CSProjPolyconicAmerican : DRAROVEL_CSProjAbstract
	{
		
		internal double ml0;
		
		internal double[] enFactors;
		
		/// <inheritdoc/>
		protected internal override void datumChanged()
		{
			var self = this;
			
			base.datumChanged();
			
			// A nonzero FEccentricitySq selects the ellipsoidal formulas and zero selects the spherical ones.
			// Project and unproject branch the same way.
			if(FEccentricitySq != 0)
			{
				enFactors = self.meridianDistanceFactors(FEccentricitySq);
				
				// The ellipsoidal formulas subtract ml0 from y. On the sphere, ml0 = −φ0 is used
				// directly as the equator's y, which matches φ − φ0 at φ = 0.
				ml0 = self.zNPL(FLatitudeOfOrigin,LorlaRel.RTL.__Global.Sin(FLatitudeOfOrigin),LorlaRel.RTL.__Global.Cos(FLatitudeOfOrigin),enFactors);
				
			}
			else  ml0 = -FLatitudeOfOrigin;
			
			self.set_Validity(FParameters.CentralMeridian,1.0470230182713982,0,1.570621793869697);
			
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg"></param>
		/// <param name="_wkt"></param>
		public DRAROVEL_CSProjPolyconicAmerican( int _epsg, string _wkt ):base(_epsg,_wkt)
		{
			FSubtype = DRAROVEL_CSProjType.Conical;
			FParametersSet = 15;
			FIsPureCylindrical = false;FIsRevertible = true;FIsEllipsoid = true;FIsSpheroid = true;
			FDescription = "";
			datumChanged();
			
		}
		
		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			var self = this;DRAROVEL_CSProjAbstract copy = new DRAROVEL_CSProjPolyconicAmerican(self.EPSG,self.WKT);return copy;
			
		}
		
		/// <inheritdoc/>
		public override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			var self = this;
			double ms,sinPhi = default(double),cosPhi = default(double),cotPhi,angle,x,y,
			lambda = 0,phi = 0;
			self.projectPre(_coords,ref lambda,ref phi);
			if(!FParametersValid){self.projectPost(ref _coords, 1.7e+308,1.7e+308);return;}
			if(FEccentricitySq != 0.0)
			{
				// On the equator sin φ is 0 and the arc formulas would divide by it, so the
				// equator is the line y = −ml0 with x = λ.
				if(LorlaRel.RTL.__Global.Abs(phi) <= 1e-10){x = (lambda);y = -ml0;}
				else
				{
					LorlaRel.RTL.__Global.SinCos(phi,ref sinPhi,ref cosPhi);
					// Near a pole, where cos φ is within 1e-10 of 0, ms is set to 0 so the point
					// falls on the y axis.
					if(LorlaRel.RTL.__Global.Abs(cosPhi) > 1e-10){ms = self.CNPP(sinPhi,cosPhi,FEccentricitySq)/sinPhi;}
					else ms = 0;
					
					// Scaling λ by sin φ gives the angle along the arc; at λ = 0 the point sits at
					// y = zNPL(φ) − ml0 on the central meridian.
					lambda *= sinPhi;x = ms*LorlaRel.RTL.__Global.Sin(lambda);
					y = self.zNPL(phi,sinPhi,cosPhi,enFactors) - ml0 + ms*(1 - LorlaRel.RTL.__Global.Cos(lambda));
				}
			}
			else
			{
				if(LorlaRel.RTL.__Global.Abs(phi) <= 1e-10){x = (lambda);y = ml0;}
				else
				{
					
					cotPhi = 1/LorlaRel.RTL.__Global.Tan(phi);
					
					angle = lambda*LorlaRel.RTL.__Global.Sin(phi);
					
					x = LorlaRel.RTL.__Global.Sin(angle)*cotPhi;
					
					// For example, φ0 = 0, φ = π/4, λ = 0 gives x = 0, y = π/4.
					y = phi - FLatitudeOfOrigin + cotPhi*(1 - LorlaRel.RTL.__Global.Cos(angle));
				}
			}self.projectPost(ref _coords, x,y );
		}
		
		/// <inheritdoc/>
		public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			var self = this;
			double distSquared,cFactor,sinPhi = 0,cosPhi = 0,sinCosPhi,ml,mlb,delta,mlp = default(double),tanPhi = default(double);
			int
				iterations;double lambda,phi,
				x = 0,y = 0;
			self.unprojectPre(_coords,ref x,ref y);
			if(FEccentricitySq != 0 )
			{
				// Adding ml0 back undoes the subtraction in Project3D_Ref, so a y of 0 again marks
				// the equator.
				y += ml0;
				if(LorlaRel.RTL.__Global.Abs(y) <= 1e-10){lambda = (x);phi = 0;}
				else
				{
					distSquared = y*y + x*x;iterations = 20;phi = y;
					while(iterations > 0)
					{
						iterations--;LorlaRel.RTL.__Global.SinCos(phi,ref sinPhi,ref cosPhi);sinCosPhi = sinPhi*cosPhi;
						// cFactor divides by cos φ, so an iterate reaching a pole aborts rather
						// than divide by nearly zero.
						if(LorlaRel.RTL.__Global.Abs(cosPhi) < 1e-12)
						{
							FError = 100;
							self.unprojectPost(ref _coords, 1.7e+308,1.7e+308);
							return;
						}
						// mlp first holds √(1 − e²·sin²φ) for cFactor, then (1 − e²) divided by
						// its cube for the step denominator.
						mlp = LorlaRel.RTL.__Global.Sqrt(1 - FEccentricitySq*sinPhi*sinPhi);cFactor = sinPhi*mlp/cosPhi;
						ml = self.zNPL(phi,sinPhi,cosPhi,enFactors);mlb = ml*ml + distSquared;mlp = FOneMinusEccentricitySq/(mlp*mlp*mlp);
						delta = (ml + ml + cFactor*mlb - 2*y*(cFactor*ml + 1))/(FEccentricitySq*sinCosPhi*(mlb - 2*y*ml)/cFactor +
							2*(y - ml)*(cFactor*mlp - 1/sinCosPhi) - mlp - mlp);phi += delta;
						if(LorlaRel.RTL.__Global.Abs(delta) <= 1e-12)break;
					}
					if(iterations == 0)
					{
						FError = 100;
						self.unprojectPost(ref _coords, 1.7e+308,1.7e+308);
						return;
					}
					sinPhi = LorlaRel.RTL.__Global.Sin(phi);
					// asin(x·tan φ·√(1 − e²·sin²φ)) is the angle along the arc, and dividing by
					// sin φ undoes the scaling from projecting.
					lambda = LorlaRel.RTL.__Global.ArcSin(x*LorlaRel.RTL.__Global.Tan(phi)*LorlaRel.RTL.__Global.Sqrt(1 - FEccentricitySq*sinPhi*sinPhi))/LorlaRel.RTL.__Global.Sin(phi);
				}
			}
			else
			{
				y = FLatitudeOfOrigin + y;
				if(LorlaRel.RTL.__Global.Abs(y) <= 1e-10){lambda = (x);phi = 0;}
				else
				{
					// Takes at most 10 steps from φ = y, stopping once a step is under 1e-10. For
					// example, φ0 = 0, x = 0, y = π/4 gives a zero first step, so φ = π/4 and λ =
					// 0, reversing the projection example.
					phi = y;distSquared = (x*x) + (y*y);iterations = 10;
					while(iterations > 0)
					{
						iterations--;tanPhi = LorlaRel.RTL.__Global.Tan(phi);
						delta = (y*(phi*tanPhi + 1) - phi - .5*(phi*phi + distSquared)*tanPhi)/((phi - y)/tanPhi - 1);
						phi -= delta;
						if(LorlaRel.RTL.__Global.Abs(delta) < 1e-10)break;
					}
					if(iterations == 0)
					{
						FError = 100;
						self.unprojectPost(ref _coords, 1.7e+308,1.7e+308);
						return;
					}
					
					lambda = LorlaRel.RTL.__Global.ArcSin(x*LorlaRel.RTL.__Global.Tan(phi)) / LorlaRel.RTL.__Global.Sin(phi);
					
				}
			}self.unprojectPost(ref _coords, lambda,phi);
		}
		
		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_CSProjPolyconicAmerican.MetaClass.Instance;
		}
		
		
		/// <prodoc>
		/// Class holding MetaObject related to the actual projection.
		/// </prodoc>
		public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
			/// <summary>
			/// Create the object instance.
			/// </summary>
			public static readonly DRAROVEL_CSProjPolyconicAmerican.MetaClass Instance;
			/// <summary>
			/// Constructor.
			/// </summary>
			protected internal MetaClass()
			{
			}
			static MetaClass()
			{
				Instance = new DRAROVEL_CSProjPolyconicAmerican.MetaClass();
				
			}
			/// <inheritdoc/>
			public override System.Type ActualType()
			{
				return  typeof(DRAROVEL_CSProjPolyconicAmerican);
				
			}
			/// <inheritdoc/>
			public override object @new(int _epsg,string _wkt)
			{
				return new DRAROVEL_CSProjPolyconicAmerican(_epsg,_wkt);
				
			}
		}
		
	}
}
