/*
 * Builds geocoding request URLs from a search text or a location. It fetches the response into a
 * memory stream through the inherited httpFetch and opens it as a JSON point layer with fixed
 * marker and label styling. Forward and ForwardPoint share the same query options: a result limit,
 * an optional bias point and an optional bounding box. The bias point and bounding box are added
 * only when the point is in range or the box is narrower than the whole world. Reverse sends only
 * the coordinates. The Limit and RestrictedExtent setters normalize their input, while BiasPoint
 * stores any value and isValidPoint decides at request time whether it is used.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.OpenCL;


namespace LorlaRel.NDK
{
    /// <summary>
    /// Class representing geolocation service based on openstreetmaps.
    /// </summary>
	public class DRAROVEL_OSMGeocoding : DRAROVEL_OSMServiceAbstract
	{
		#region Private

			#region Fields
					/// <summary>
					/// Maximal number of results.
					/// </summary>
					internal int limit;

                    /// <summary>
                    /// Current bias.
                    /// </summary>
                    internal DRAROVEL_Point biasPoint;

                    /// <summary>
                    /// Restricted extent.
                    /// </summary>
                    internal DRAROVEL_Extent restrictedExtent;

			#endregion

			#region Fields Methods
					/// <summary>
					/// Getter of the result limit.
					/// </summary>
					internal int getLimit()
					{
							int result;
							result = limit;
							return result;
					}

					/// <summary>
					/// Setter of the result limit; at least 1.
					/// </summary>
					internal void setLimit( int value) 
					{
						// Any value below 2 becomes 1, so 0 or a negative value still requests one
						// result; 5 stays 5.
						if (value > 1 )
						{
							limit = value;
						} 
						else
						{
							limit = 1;
						}
					}

					/// <summary>
					/// Getter of the restricted extent.
					/// </summary>
					internal  DRAROVEL_Extent getRestrictedExtent()
					{
							DRAROVEL_Extent result;
							result = restrictedExtent;
							return result;
					}

					/// <summary>
					/// Setter of the restricted extent; clipped to the world extent.
					/// </summary>
					internal void setRestrictedExtent( DRAROVEL_Extent extent) 
					{
                        // World bounds in degrees: longitude -180 to 180, latitude -90 to 90.
                        DRAROVEL_Extent world = __Global.GisExtent(-180,-90,180,90);
                        // Falls back to the whole world when the extent has no common part with it
                        // or GisContainExtent reports containment. Otherwise only the common part
                        // is kept, so (170,-10)-(200,10) becomes (170,-10)-(180,10).
                        if((!__Global.GisIsCommonExtent(extent,world)||(__Global.GisContainExtent(extent,world))))
                        {
						  restrictedExtent = world;
                        }
                        else
                        {
                          restrictedExtent = __Global.GisCommonExtent(extent,world) ;
                        }
					}

                    internal LorlaRel.NDK.DRAROVEL_LayerVector fetchLayer(string url, bool reverse)
                    {
                        string name, caption;
                        // reverse only selects the layer name and caption; the request itself is
                        // already encoded in url.
                        if (reverse)
                        {
                            name = "rgeocoding";
                            caption = "Reverse geocoding";
                        }
                        else
                        {
                            name = "fgeocoding";
                            caption = "Forward geocoding";
                        } 
                        DRAROVEL_LayerJSON lr = null;
                        DRAROVEL_MemoryStream stream = new DRAROVEL_MemoryStream();
                        try
                        {
                            // httpFetch throws for the error statuses it recognizes and returns
                            // false for any other status except 200; then no layer is built and
                            // null is returned.
                            if( this.httpFetch(url,stream))
                            {
                                // Rewound so the layer reads the response from its first byte.
                                stream.Position = 0;
                                lr = new DRAROVEL_LayerJSON();
                                lr.Stream = stream;
                                lr.Open();
                                lr.Name = name;
                                lr.Caption = caption;
                                // Results are read as longitude/latitude coordinates in EPSG 4326.
                                lr.SetCSByEPSG(4326);
                                lr.Params.Marker.SizeAsText = "SIZE:8 pt";
                                lr.Params.Marker.OutlineWidthAsText = "SIZE:1.5 pt";
                                lr.Params.Marker.Style = LorlaRel.NDK.DRAROVEL_MarkerStyle.Circle;
                                lr.Params.Marker.Color = LorlaRel.NDK.DRAROVEL_Color.White;
                                lr.Params.Marker.OutlineColor = LorlaRel.NDK.DRAROVEL_Color.Black;
                                // Labels show each feature's GIS_UID field.
                                lr.Params.Labels.Field = "GIS_UID";
                                lr.Params.Labels.Allocator = false;
                             
                            } 
                        }
                        finally
                        {
                            // Runs on every path, including when httpFetch throws.
                            object obj = stream;
                            LorlaRel.RTL.__Global.FreeObject(ref obj);
                            stream = (DRAROVEL_MemoryStream)obj;
                        }

                        return lr;
                    }

                    internal bool isValidPoint(DRAROVEL_Point A)
                    {
                        bool result;
                        // Bounds are inclusive. The constructor's default bias of 1.7e+308 lies
                        // outside them, so no bias is sent until a real point is set.
                        if (A.X >= -180.0 && A.X <= 180.0 && A.Y >= -90.0 && A.Y <= 90.0)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                        return result;
                    }

                    internal bool isWholeWorld(DRAROVEL_Extent A)
                    {
                        bool result;
                        // True for the default extent set in the constructor, so no bbox is sent
                        // until a narrower extent is set.
                        if (A.XMin <= -180.0 && A.XMax >= 180.0 && A.YMin <= -90.0 && A.YMax >= 90.0)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                        return result;
                    }
			#endregion

		#endregion

		#region Protected

		#endregion

		#region .ctor

            /// <summary>
            /// Standard constructor.
            /// </summary>
            public DRAROVEL_OSMGeocoding()
            {
                // The defaults are ten results, a bias point outside the valid range and the whole
                // world, so a new instance sends neither a bias nor a bounding box.
                limit = 10;
                biasPoint = __Global.GisPoint(1.7e+308, 1.7e+308);
                restrictedExtent = __Global.GisExtent(-180, -90, 180, 90);
            }

			/// <summary>
			/// Destructor.
			/// </summary>
			protected internal override void doDestroy() 
			{
				// Adds no cleanup beyond the base class.
				base.doDestroy();
			}


		#endregion


		#region Functions
            /// <summary>
            /// Perform a forward geocoding.
            /// </summary>
            /// <param name="_name">Text/name string</param>
            /// <returns>DRAROVEL_LayerVector point layer of matches</returns>
            public LorlaRel.NDK.DRAROVEL_LayerVector Forward(string _name)
            {
                // The search text is URL-encoded; the result count comes from Limit, which is at
                // least 1.
                String url = "http://services.geocoding.example/geocoding?q=" + __Global.URLEncode(_name) + "&limit=" + LorlaRel.RTL.__Global.IntToStr(this.Limit) + "&lang=en";
                if (this.isValidPoint(this.BiasPoint))
                {
                    // Bias coordinates are written latitude first, from Y, then longitude, from X.
                    url = url + "&lat=" + LorlaRel.RTL.__Global.DotFloatToStr(this.BiasPoint.Y) + "&lon=" + LorlaRel.RTL.__Global.DotFloatToStr(this.BiasPoint.X) + "&location_bias_scale=10";
                }
                if (!this.isWholeWorld(this.RestrictedExtent))
                {
                    // Box order is XMin, YMin, XMax, YMax, that is west, south, east, north.
                    url = url + "&bbox=" + LorlaRel.RTL.__Global.DotFloatToStr(this.RestrictedExtent.XMin) + "," + LorlaRel.RTL.__Global.DotFloatToStr(this.RestrictedExtent.YMin) + "," + LorlaRel.RTL.__Global.DotFloatToStr(this.RestrictedExtent.XMax) + "," + LorlaRel.RTL.__Global.DotFloatToStr(this.RestrictedExtent.YMax);
                }
                return this.fetchLayer(url, false);
            }

            /// <summary>
            /// For a given address/name, calculate matching point(s).
            /// </summary>
            /// <param name="_name">Text/name string</param>
            /// <returns>DRAROVEL_Point point matches</returns>
            public DRAROVEL_Point ForwardPoint(string _name)
            {
                // Asks for a single result regardless of Limit, since only one point is returned.
                String url = "http://services.geocoding.example/geocoding?q=" + __Global.URLEncode(_name) + "&limit=1&lang=en";
                if (this.isValidPoint(this.BiasPoint))
                {
                    url = url + "&lat=" + LorlaRel.RTL.__Global.DotFloatToStr(this.BiasPoint.Y) + "&lon=" + LorlaRel.RTL.__Global.DotFloatToStr(this.BiasPoint.X) + "&location_bias_scale=10";
                }
                if (!this.isWholeWorld(this.RestrictedExtent))
                {
                    url = url + "&bbox=" + LorlaRel.RTL.__Global.DotFloatToStr(this.RestrictedExtent.XMin) + "," + LorlaRel.RTL.__Global.DotFloatToStr(this.RestrictedExtent.YMin) + "," + LorlaRel.RTL.__Global.DotFloatToStr(this.RestrictedExtent.XMax) + "," + LorlaRel.RTL.__Global.DotFloatToStr(this.RestrictedExtent.YMax);
                }
                LorlaRel.NDK.DRAROVEL_LayerVector lr = this.fetchLayer(url, false);
                DRAROVEL_Point result;
                try
                {
                    // Takes the centroid of the shape requested with 1 from the returned layer.
                    result = lr.GetShape(1 ).Centroid();
                }
                finally
                {
                    // The layer is needed only for this one point and is freed even if reading the
                    // shape throws.
                    object obj = lr;
                    LorlaRel.RTL.__Global.FreeObject(ref obj);
                    lr = (LorlaRel.NDK.DRAROVEL_LayerVector)obj;
                }
                return result;
            }

            /// <summary>
            /// For a given coordinates calculate matching point(s).
            /// </summary>
            /// <param name="_loc">The location.</param>
            /// <returns>DRAROVEL_LayerVector point layer of matches</returns>
            public LorlaRel.NDK.DRAROVEL_LayerVector Reverse(DRAROVEL_Point _loc)
            {
                // The reverse lookup sends only latitude and longitude, with no limit, bias or
                // bounding box.
                String url = "http://services.geocoding.example/reversegeocoding?lat=" + LorlaRel.RTL.__Global.DotFloatToStr(_loc.Y) + "&lon=" + LorlaRel.RTL.__Global.DotFloatToStr(_loc.X);
                return this.fetchLayer(url, true);
            }

        #endregion

        #region Properties

			#region Fields properties

            /// <summary>
            ///   Generate maximal limit of results.
            /// </summary>
            public int Limit
            {
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                get { return this.getLimit(); }
                // Values are clamped through setLimit.
                set { this.setLimit(value); }
            }

            /// <summary>
            /// Weighting given to a point where result will be biased. 
            /// </summary>
            public DRAROVEL_Point BiasPoint
            {
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                get { return this.biasPoint; }
                // Stored without checks; an out-of-range point is kept but ignored by Forward and
                // ForwardPoint.
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                set { this.biasPoint = value; }
            }

            /// <summary>
            /// Extent to which results are restricted. 
            /// </summary>
            public DRAROVEL_Extent RestrictedExtent
            {
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                get { return this.getRestrictedExtent(); }
                // Setting runs setRestrictedExtent, so the stored extent may differ from the one
                // assigned.
                [MethodImpl(MethodImplOptions.AggressiveInlining)]
                set { this.setRestrictedExtent(value); }
            }
			#endregion


		#endregion

		#region Subroutines
		#endregion

		#region SubroutineStructures
		#endregion
	}
}
