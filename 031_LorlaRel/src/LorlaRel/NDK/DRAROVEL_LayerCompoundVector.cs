using System;

using LorlaRel.RTL;
using LorlaRel.NDK;


namespace LorlaRel.NDK
{
	   /// <summary>
	   ///  Internal use only. Compound layer built of vector sublayers.
	   /// </summary>
	   public class DRAROVEL_LayerCompoundVector : DRAROVEL_LayerCompoundAbstract
	   {
        /// <summary>
        /// Constructor.
        /// </summary>
		public DRAROVEL_LayerCompoundVector():base()
		{
			ParamsList.SetUp(new DRAROVEL_ParamsSectionVector());
		} // DRAROVEL_LayerCompoundVector

		/// <summary>
		/// Locate a visible shape and a point over it.
		/// </summary>
		/// <param name="_ptg">
		/// map coordinate
		/// </param>
		/// <param name="_prec">
		/// screen precision in pixels
		/// </param>
		/// <param name="_uid">
		/// shape uid to be located (-1 if not relevant)
		/// </param>
		/// <param name="_dist">
		/// real precision in world units
		/// </param>
		/// <param name="_part">
		/// part index
		/// </param>
        /// <param name="_proj">
        /// projected point coordinates
        /// </param>
		/// <param name="_visible"> 
		/// if true, then only visible shape can be reported
		///  </param>
		/// <returns>
		/// shape (or null)
		/// </returns>
		public virtual DRAROVEL_Shape LocateEx( DRAROVEL_Point _ptg,
										   double _prec,
										   int _uid,
										   ref double _dist,
										   ref int _part,
                                           ref DRAROVEL_Point _proj,	
										   bool _visible
										  ) 
		{
			// This overload throws away the preferred distance; _dist, _part and _proj are passed
			// on unchanged to the other overload.
			double dist_prefer = 0.0 ;
			DRAROVEL_Shape Result = LocateEx( _ptg,
                            _prec,
                            _uid,
                            ref _dist,
                            ref _part,
                            ref _proj,
                            ref dist_prefer,
                            _visible
                          );

			return Result ;
		}


		/// <summary>
		///  Locate the shape nearest to a point among active sublayers.
		/// </summary>
		/// <returns>
		///  shape (or null)
		/// </returns>
		public virtual DRAROVEL_Shape LocateEx( DRAROVEL_Point _ptg, 
											double _prec,
											int _uid,
											ref double _dist, 
											ref int _part , 
                                            ref DRAROVEL_Point _proj,			
											ref double _dist_prefer,
											bool _visible 
											)
		{
			int i;

            double xDist = 0.0;
            double xDistPrefer = 0.0;
			int xPart = 0 ;
			DRAROVEL_Shape xResult ;
			DRAROVEL_Shape xLocate;

			double xMinDist ;
			DRAROVEL_Point tmp = new DRAROVEL_Point();

			// cannot locate in paint event
			if( Viewer != null )
			{
				// Returns null during paint, for basemaps, and when no active sublayer has a
				// match.
				if( Viewer.Ref.InPaint ) 
					return null ;
			}

			// basemap should be omitted
			if( Basemap )
				return null ;

			if( ! IsOpened )
				Open();

			xResult = null ;
			// Close to the largest double, so the first hit always wins.
			xMinDist = 1.7e308 ;

            // Searched from the last sublayer back to the first. Because <= is used, a later match
            // at the same distance replaces the earlier one, so lower-indexed (earlier) sublayers
            // win ties.
            for (i = SubLayers.Count - 1; i >= 0; i--)
            {
                if ((SubLayers[i] as DRAROVEL_Layer).Active)
                {
                    try
                    {
                        if (SubLayers[i] is DRAROVEL_LayerVector)
                        {
                            DRAROVEL_LayerVector layerVector = (DRAROVEL_LayerVector)SubLayers[i];
                            // -1 is passed instead of _uid, and the per-layer distance, part and
                            // point go into locals. They are copied to the caller's _dist, _part
                            // and _proj when this match wins.
                            xLocate = layerVector.LocateEx(_ptg, _prec, -1, ref xDist, ref xPart, ref tmp, ref xDistPrefer, _visible);
                        }
                        else if (SubLayers[i] is DRAROVEL_LayerCompoundVector)
                        {
                            DRAROVEL_LayerCompoundVector layerVector = (DRAROVEL_LayerCompoundVector)SubLayers[i];
                            xLocate = layerVector.LocateEx(_ptg, _prec, -1, ref xDist, ref xPart, ref tmp, ref xDistPrefer, _visible);
                        }
                        else
                        {
                            xLocate = null;
                        }

                        if (xLocate != null && xDistPrefer <= xMinDist)
                        {
                            xResult = xLocate;
                            xMinDist = xDistPrefer;
                            _dist = xDist;
                            _part = xPart;
                            _proj = tmp;
                            _dist_prefer = xDistPrefer;
                            tmp = new DRAROVEL_Point();
                        }
                    }
                    catch (Exception) { /* do nothing */ }
                }
            }

            return xResult;

		} // LocateEx

        /// <inheritdoc/>
        public override DRAROVEL_Layer.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }
        
        /// <summary>
        ///   Internal use only.
        /// </summary>
        new public class MetaClass : DRAROVEL_LayerCompoundAbstract.MetaClass
        {
            public static readonly DRAROVEL_LayerCompoundVector.MetaClass Instance = new DRAROVEL_LayerCompoundVector.MetaClass();
            protected internal MetaClass() {}
            public override Type ActualType() {return typeof(DRAROVEL_LayerCompoundVector);}
            public override Object @new() {return new DRAROVEL_LayerCompoundVector();}
        }

    } // DRAROVEL_LayerCompoundVector
} // namespace LorlaRel.NDK
