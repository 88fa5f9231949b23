/*
 * Turns the classifier's computed classes into altitude color zones for a pixel layer's grid
 * rendering. doEvaluate widens the shared minZ and maxZ with the layer's heights and writes one
 * zone string per class into a temporary pixel section. For unique-value classification it pads
 * the zones with light gray "other" zones below the first value and above the last one. The result
 * goes to the first parameter section. Band selects the grid band and is stored in the inherited
 * field; doExecute does nothing here.
 */
using System;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Classify object for pixel layers.
    /// </summary>
    public class DRAROVEL_ClassificationPixel : DRAROVEL_ClassificationAbstract
    {
		#region internal constants

        internal const int C_MAX_K_MEANS_ITERATIONS = 256;
        internal const char C_DEF_BAND = '1';

		#endregion

        #region Evaluate

        /// <summary>
        /// Returns false without touching _params when there are no classes. Each zone is
        /// "from,to,color,legend"; for example, unique values 5 and 7 with minZ 0 and maxZ 10 give
        /// 0..5 gray, 5..5, 7..7 and 7..10 gray.
        /// </summary>
        internal override bool doEvaluate( DRAROVEL_ParamsList _params, bool _discreteRamp )
        {
            DRAROVEL_LayerPixel ly;

            int i, cnt, band;
            bool first, last;
            String query, legend;
            DRAROVEL_Color clr2;
            DRAROVEL_ParamsSectionPixel sect;
            Internal.ClassValue val;
            double dval, latVal;

            bool resultes = false;
            ly = Layer as DRAROVEL_LayerPixel;
            minZ = LorlaRel.RTL.__Global.Min(minZ, ly.MinHeight);
            maxZ = LorlaRel.RTL.__Global.Max(maxZ, ly.MaxHeight);
            // latVal starts at maxZ and ends as the last class's upper value, which the tail check
            // after the loop compares with maxZ.
            latVal = maxZ;
            cnt = dataPrm.Count;
            if ( cnt == 0 ) return resultes;

            sect = new DRAROVEL_ParamsSectionPixel();
            try {
                sect.Pixel.Antialias  = ly.Params.Pixel.Antialias;
                sect.Pixel.GridShadow = ly.Params.Pixel.GridShadow;
                // A Band that is not an integer falls back to band 0.
                if (LorlaRel.RTL.__Global.TryStrToInt(Band, out band))
                    sect.Pixel.GridBand = band;
                else
                    sect.Pixel.GridBand = LorlaRel.RTL.__Global.StrToInt("0");
                for (i = 0; i <= cnt - 1; ++i)
                {
                    first = (i == 0);
                    last = (i == cnt - 1);
                    val = dataPrm[i] as Internal.ClassValue;
                    clr2 = evalColor(i, cnt, _discreteRamp);
                    legend = doDefineLegend(val, first, last);
                    if (method == DRAROVEL_ClassificationMethod.Unique)
                    {
                        dval = LorlaRel.RTL.__Global.VarToDouble(val.Unique);
                        latVal = dval;
                        // The 1e-12 tolerance stops a gray zone from being added when the first
                        // value equals minZ up to rounding.
                        if (first && (minZ - dval < -0.000000000001))
                        {
                            query = LorlaRel.RTL.__Global.Format("%s,%s,%s,%s", new Object[] {
                            LorlaRel.RTL.__Global.DotFloatToStr(minZ),
                            LorlaRel.RTL.__Global.DotFloatToStr(dval),
                            LorlaRel.NDK.__Global.ConstructParamColor(DRAROVEL_Color.LightGray),
                            LorlaRel.NDK.__Global.GIS_RS_LEGEND_OTHER
                        });
                            sect.Pixel.AltitudeMapZones.Add(query);
                        }
                    }
                    else
                    {
                        dval = val.Range.X;
                        latVal = val.Range.Y;
                    }
                    query = LorlaRel.RTL.__Global.Format("%s,%s,%s,%s", new Object[] {
                        LorlaRel.RTL.__Global.DotFloatToStr(dval),
                        LorlaRel.RTL.__Global.DotFloatToStr(latVal),
                        LorlaRel.NDK.__Global.ConstructParamColor(clr2),
                        legend
                    });
                    sect.Pixel.AltitudeMapZones.Add(query);
                }
                // Only unique values get a tail zone, because their zones have zero width and
                // would leave everything above the last value uncovered.
                if (method == DRAROVEL_ClassificationMethod.Unique)
                {
                    if (maxZ - latVal > 0.000000000001)
                    {
                        query = LorlaRel.RTL.__Global.Format("%s,%s,%s,%s", new Object[] {
                            LorlaRel.RTL.__Global.DotFloatToStr(latVal),
                            LorlaRel.RTL.__Global.DotFloatToStr(maxZ),
                            LorlaRel.NDK.__Global.ConstructParamColor(DRAROVEL_Color.LightGray),
                            LorlaRel.NDK.__Global.GIS_RS_LEGEND_OTHER
                        });
                        sect.Pixel.AltitudeMapZones.Add(query);
                    }
                }
                sect.Pixel.ShowLegend = ShowLegend;
                _params.Clear();
                _params[0].Assign(sect);
                resultes = true;
            }
            finally {
                // sect is temporary and is freed whether the zones are built or an exception is
                // thrown.
                object obj = sect;
                LorlaRel.RTL.__Global.FreeObject(ref obj); }

            return resultes;
        }

        internal override void doExecute()
        {
        }

        internal override int doDefaultStage()
        {
            // Both classifiers report the same 256 limit, each from its own constant.
            int result = DRAROVEL_ClassificationPixel.C_MAX_K_MEANS_ITERATIONS;
            return result;
        }

        #endregion
        #region .ctor

        /// <summary>
        ///   Create a new instance of Pixel classifier object. Does not check for valid _layer.
        /// </summary>
        /// <param name="_layer">
        ///   layer for which object is a classifier
        /// </param>
        public DRAROVEL_ClassificationPixel(DRAROVEL_LayerPixel _layer )
        {
            doCreate(_layer);
            // Band defaults to the one-character string "1".
            field = new string( C_DEF_BAND, 1 );
        }

        #endregion
        #region Public properties

        /// <summary>
        ///   Operation Band of bands.
        /// </summary>
        public string Band
        {
            get
            {
                return this.field;
            }
            set
            {
                this.field = value;
            }
        }

        #endregion
    }
}
