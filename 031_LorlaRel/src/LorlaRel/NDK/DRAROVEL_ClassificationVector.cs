/*
 * Classifies a vector layer's shapes and turns each class into a parameter section that styles the
 * matching shapes. doEvaluate walks the computed class values and builds an SQL filter for each
 * one with doEvalQuery. It picks a color with evalColor and a size with calcIndex, then writes
 * them into the last section through doDefineParamsSect. When ClassIdField names an existing
 * field, it also stores the class index in every matched shape. doExecute instead clusters shape
 * centroids with k-means, writes each cluster id to a KMEANS_ID field and records one range per
 * cluster; KMeansState carries the layer and classifier between the static helpers.
 */
using System;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Classify object for vector layers.
    /// </summary>
    public class DRAROVEL_ClassificationVector : DRAROVEL_ClassificationAbstract
    {
		#region internal consts

		internal const int C_MAX_K_MEANS_ITERATIONS = 256;

        internal const int C_MIN_STEPS = 1;
        /// <summary>
        /// StartSize and EndSize default to these bounds, and calcIndex interpolates between them.
        /// </summary>
        internal const int C_MAX_STEPS = 480;

		internal int stepsMin;
		internal int stepsMax;

        /// <summary>
        /// Empty means doEvaluate writes no class ids to shapes.
        /// </summary>
        internal string classField;
        internal DRAROVEL_ClassificationRenderType renderType;

		#endregion

        #region Evalute

        internal void doSetClassIdFieldValue(String _query, int _val)
        {
            DRAROVEL_Shape shp;

            // The loop covers the whole world extent, so only _query limits which shapes are
            // updated.
            DRAROVEL_LayerVectorEnumeratorFactory enum_ = (layer as DRAROVEL_LayerVector)
                                                .Loop(LorlaRel.NDK.__Global.GisWholeWorld(), _query);
            if (enum_ != null)
                using ( DRAROVEL_LayerVectorEnumerator en = enum_.GetEnumerator() )
                {
                    while( en.MoveNext() )
                    {
                        shp = en.Current as DRAROVEL_Shape;
                        // Each matching shape is made editable and gets _val in the class id
                        // field; doEvaluate passes the class position i.
                        shp.MakeEditable().SetField(classField, _val);
                    }
                }
        }

        internal void doDefineParamsSect(DRAROVEL_ParamsList _params, DRAROVEL_ShapeType _shapeType,
                                         String _query, String _legend, DRAROVEL_Color _color, int _val)
        {
            // It always styles the last section, so a caller adds a section first when it needs a
            // new one.
            DRAROVEL_ParamsSectionVector sect = _params[_params.Count - 1] as DRAROVEL_ParamsSectionVector;
                         sect.Query  = _query;
                         sect.Legend = _legend;

            // Color.None and zero mean "leave the current value", which lets the "other" section
            // pass through without any style change.
            bool color = ( _color == DRAROVEL_Color.None );
            bool val   = ( _val == 0 );

            // Shape types other than the point, line and polygon kinds get only the query and
            // legend.
            switch ( _shapeType )
            {
                case DRAROVEL_ShapeType.MultiPoint:
                case DRAROVEL_ShapeType.Point:
                    DRAROVEL_ParamsMarker mrk = sect.Marker;
                    switch ( renderType )
                    {
                        case DRAROVEL_ClassificationRenderType.Size:         { if ( !val ) mrk.Size = _val;                        break; }
                        case DRAROVEL_ClassificationRenderType.Color:        { if ( !color ) mrk.Color = _color;                   break; }
                        case DRAROVEL_ClassificationRenderType.OutlineWidth: { if ( !val ) mrk.OutlineWidth = _val;                break; }
                        case DRAROVEL_ClassificationRenderType.OutlineColor: { if ( !color ) mrk.OutlineColor = _color;            break; }
                    }
                    sect.Marker.ShowLegend = ShowLegend;
                    break;
                case DRAROVEL_ShapeType.Arc:
                    DRAROVEL_ParamsLine line = sect.Line;
                    switch ( renderType )
                    {
                        case DRAROVEL_ClassificationRenderType.Size:         { if ( !val ) line.Width = _val;                      break; }
                        case DRAROVEL_ClassificationRenderType.Color:        { if ( !color ) line.Color = _color;                  break; }
                        case DRAROVEL_ClassificationRenderType.OutlineWidth: { if ( !val ) line.OutlineWidth = _val;               break; }
                        case DRAROVEL_ClassificationRenderType.OutlineColor: { if ( !color ) line.OutlineColor = _color;           break; }
                    }
                    sect.Line.ShowLegend = ShowLegend;
                    break;
                case DRAROVEL_ShapeType.MultiPatch:
                case DRAROVEL_ShapeType.Polygon:
                    DRAROVEL_ParamsArea area = sect.Area;
                    switch ( renderType )
                    {
                        // Polygons take no size, so Size returns before ShowLegend is set on the
                        // area.
                        case DRAROVEL_ClassificationRenderType.Size:         { return; }
                        case DRAROVEL_ClassificationRenderType.Color:        { if ( !color ) area.Color = _color;                  break; }
                        case DRAROVEL_ClassificationRenderType.OutlineWidth: { if ( !val ) area.OutlineWidth = _val;               break; }
                        case DRAROVEL_ClassificationRenderType.OutlineColor: { if ( !color ) area.OutlineColor = _color;           break; }
                    }
                    sect.Area.ShowLegend = ShowLegend;
                    break;
            }
        }

        /// <summary>
        /// Maps a class position to a size between stepsMin and stepsMax; a ratio of 0.25 from
        /// calcRatio with the defaults 1 and 480 gives 0.75*1 + 0.25*480 = 120.75, which rounds to
        /// 121.
        /// </summary>
        internal int calcIndex( int _valPos, int _valCount )
        {
            double v = calcRatio(_valPos, _valCount);
            int    z = (int)LorlaRel.RTL.__Global.RoundS(((1 - v) * stepsMin) + (v * stepsMax));
            return z;
        }

        internal String doEvalQuery(Object _val, bool _last)
        {
            String op;

            Internal.ClassValue val = _val as Internal.ClassValue;
            // A unique value gives "fld = value", quoted for string fields with single quotes
            // doubled, so it's becomes 'it''s'.
            String fld = LorlaRel.NDK.__Global.GisNormalizedSQLName(field);
            if ( method == DRAROVEL_ClassificationMethod.Unique )
            {
                String f;
                if ( doIsStringField( field ) )
                {
                    f = "%s = '%s'";
                    op = LorlaRel.RTL.__Global.Format(f, new object[] {fld, LorlaRel.RTL.__Global.VarToString(val.Unique).Replace("'", "''")});
                } else
                {
                    f = "%s = %s";
                    op = LorlaRel.RTL.__Global.Format(f, new object[] {fld, LorlaRel.RTL.__Global.DotFloatToStr(LorlaRel.RTL.__Global.VarToDouble(val.Unique))});
                }
            }
            else
            {
                // Ranges are half-open, as in "fld >= 10 AND fld < 20", except the last one, which
                // uses <= so the top value still matches.
                String f = "%s >= %s AND %s %s %s";
                String o = _last? "<=" : new String( '<',1 );
                op = LorlaRel.RTL.__Global.Format(f, new object[] {fld, LorlaRel.RTL.__Global.DotFloatToStr(val.Range.X), fld, o, LorlaRel.RTL.__Global.DotFloatToStr(val.Range.Y)});
            }
            return op;
        }

        internal bool doIsStringField( String _name )
        {
            DRAROVEL_LayerVector ly = layer as DRAROVEL_LayerVector;

            // Indexes from 100000 up refer to virtual fields, offset by 100000.
            int fdId = ly.FindField( field );
            bool res;
            if (fdId<100000)
                res = (ly.Fields[fdId].FieldType == DRAROVEL_FieldType.String );
            else
                res = (ly.FieldsVirtual[fdId-100000].FieldType == DRAROVEL_FieldType.String );

            return res;
        }

        internal override bool doEvaluate( DRAROVEL_ParamsList _params, bool _discreteRamp )
        {
            bool result = false;
            int i;
            bool shld2stage, color, last;
            DRAROVEL_LayerVector ly;
            Object o;
            String query, legend;
            DRAROVEL_Color clr;
            int val;

            ly = layer as DRAROVEL_LayerVector;

            // The second stage, writing class ids to shapes, runs only when ClassIdField names an
            // existing field.
            shld2stage = !LorlaRel.RTL.__Global.IsStringEmpty(classField) && (ly.FindField(classField) >= 0);
            // While color is true, the next value reuses the current section instead of adding one
            // and gets first-class legend text.
            color = true;

            _params.Clear();
            // Unique classification starts with an "other" section that has an empty query and no
            // style change, and each value then adds its own section.
            if (method == DRAROVEL_ClassificationMethod.Unique)
            {
                query = "";
                legend = LorlaRel.NDK.__Global.GIS_RS_LEGEND_OTHER;
                clr = DRAROVEL_Color.None;
                val = 0;
                doDefineParamsSect(_params, ly.DefaultShapeType, query, legend, clr, val);
                color = false;
            }

            int count = dataPrm.Count;

            // With no values the method returns false after _params was already cleared.
            if ( count == 0 ) return result;

            for (i = 0; i <= count - 1; i++)
            {
                last = (i == count - 1);
                // In range mode the first value fills the section left by Clear, and each later
                // value adds a new section.
                if (!color) { _params.Add(); }
                o = dataPrm[i];
                if (doIsNullValue(o))
                {
                } else
                {
                    query = doEvalQuery(o, last);
                    legend = doDefineLegend(o, color, last);
                    clr = evalColor(i, count, _discreteRamp);
                    val = calcIndex(i, count);
                    doDefineParamsSect(_params, ly.DefaultShapeType, query, legend, clr, val);
                    if (color) { color = false; }
                    if (shld2stage)
                    {
                        // Class ids are written as the class position i, in the order of dataPrm.
                        doSetClassIdFieldValue(query, i);
                    }
                }
            }

            result = true;
            return result;
        }

        #endregion

        #region Execute

        internal override void doExecute()
        {
            KMeansState state;
            double[][] data;
            int[] indexes;

            state = default(KMeansState);
            state.fd = this;
            indexes = null;
            // K-means output uses no legend and no class id field.
            showLegend = false;
            state.lv = layer as DRAROVEL_LayerVector;
            classField = "";

            // prepareData must run before field is replaced, because its third column reads the
            // operation field; after that the classes refer to the KMEANS_ID field.
            data = prepareData(ref state);
            field = "KMEANS_ID";

            if (doKMeansCluster(data, ref indexes))
            {
                storeClusters(ref state, indexes);
            }
            else
            {
                // When clustering fails, a NaN range is recorded instead of cluster classes.
                doUpdateMinMax(double.NaN, double.NaN, 0, 0);
            }
        }

        internal override int doDefaultStage()
        {
            int result = C_MAX_K_MEANS_ITERATIONS;
            return result;
        }

        /// <summary>
        /// Passes the layer and the classifier to the static helpers together.
        /// </summary>
        internal struct KMeansState
        {
            public DRAROVEL_LayerVector lv;
            public DRAROVEL_ClassificationVector fd;
        }

        /// <summary>
        /// Builds one row per shape: centroid X and Y, plus the field value as a third column when
        /// a field is set. Row count is the number of shapes the layer loop visits.
        /// </summary>
        internal static double[][] prepareData(ref DRAROVEL_ClassificationVector.KMeansState _state)
        {
            int i, n;
            double[][] result = default;
            n = 0;
            // The first pass only counts shapes so the rows can be sized. The second pass must
            // visit the same shapes in the same order, because it fills row i from the i-th shape.
            DRAROVEL_LayerVectorEnumeratorFactory cnt = _state.lv.Loop();
            if (cnt != null)
                using (DRAROVEL_LayerVectorEnumerator cnte = cnt.GetEnumerator())
                {
                    while (cnte.MoveNext())
                        ++n;
                }
            bool hasclassifield = !LorlaRel.RTL.__Global.IsStringEmpty(_state.fd.field);
            if (hasclassifield)
            {
                // result is still null here, so medrows is 0 and every row is created with the
                // full column count.
                int medrows = 0;
                if (result != null)
                {
                    medrows = result.Length;
                }
                if ((medrows == 0) || ((result[0].Length != 3)))
                {
                    medrows = 0;
                }

                System.Array.Resize<double[]>(ref result, n);
                int high = n - 1;
                for (i = medrows; i <= high; i++)
                {
                    System.Array.Resize<double>(ref result[i], 3);
                }
            }
            else
            {
                int medrows = 0;
                if (result != null)
                {
                    medrows = result.Length;
                }
                if ((medrows == 0) || ((result[0].Length != 2)))
                {
                    medrows = 0;
                }

                System.Array.Resize<double[]>(ref result, n);
                int high = n - 1;
                for (i = medrows; i <= high; i++)
                {
                    System.Array.Resize<double>(ref result[i], 2);
                }
            }

            i = 0;
            DRAROVEL_LayerVectorEnumeratorFactory enm = _state.lv.Loop();
            if (enm != null)
                using (DRAROVEL_LayerVectorEnumerator enmt = enm.GetEnumerator())
                {
                    while (enmt.MoveNext())
                    {
                        DRAROVEL_Shape shp = enmt.Current as DRAROVEL_Shape;
                        DRAROVEL_Point cent = shp.Centroid();
                        result[i][0] = cent.X;
                        result[i][1] = cent.Y;
                        if (hasclassifield)
                        {
                            result[i][2] = LorlaRel.RTL.__Global.VarToDouble(shp.GetField(_state.fd.field));
                        }
                        ++i;
                    }
                }
            return result;
        }

        internal static void storeClusters(ref DRAROVEL_ClassificationVector.KMeansState _state, int[] _indexes)
        {
            int i;
            DRAROVEL_Shape shp;

            // write the cluster ids to the class column
            if (_state.lv.FindField(_state.fd.field) < 0)
                _state.lv.AddField(_state.fd.field, DRAROVEL_FieldType.Number, 2, 0);

            // Cluster ids are written in the same loop order that prepareData used, so _indexes[i]
            // belongs to the i-th shape.
            i = 0;
            DRAROVEL_LayerVectorEnumeratorFactory enm = _state.lv.Loop();
            if (enm != null)
                using (DRAROVEL_LayerVectorEnumerator enmt = enm.GetEnumerator())
                {
                    while (enmt.MoveNext())
                    {
                        shp = enmt.Current as DRAROVEL_Shape;
                        shp.MakeEditable().SetField(_state.fd.field, _indexes[i]);
                        i++;
                    }
                }

            // Each cluster i is recorded as the range i to i+1, so three classes give 0..1, 1..2
            // and 2..3.
            for (i = 0; i <= _state.fd.NumClasses - 1; ++i) 
                _state.fd.doUpdateMinMax(i, i+1, i, 0);
        }

        #endregion

        #region Public properties

        /// <summary>
        ///   Field name which will contain class ID.
        /// </summary>
        public string ClassIdField
        {
            // Naming an existing field here makes doEvaluate write each shape's class index into
            // it.
            get
            {
                return classField;
            }
            set
            {
                classField = value;
            }
        }

        /// <summary>
        ///   Operation field.
        /// </summary>
        public string Field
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

        /// <summary>
        ///   Minimum value of change.
        /// </summary>
        public int StartSize
        {
            // This is the size calcIndex gives the first class.
            get
            {
                return stepsMin;
            }
            set
            {
                stepsMin = value;
            }
        }

        /// <summary>
        ///  Maximum value of change.
        /// </summary>
        public int EndSize
        {
            get
            {
                return stepsMax;
            }
            set
            {
                stepsMax = value;
            }
        }

        /// <summary>
        ///   Type of rendering details.
        /// </summary>
        public DRAROVEL_ClassificationRenderType RenderType
        {
            // Chooses which style property doDefineParamsSect sets: size, color, outline width or
            // outline color.
            get
            {
                return renderType;
            }
            set
            {
                renderType = value;
            }
        }

        #endregion

        #region .ctor

        /// <summary>
        ///   Create a new instance of Vector classifier object. Does not check for valid _layer.
        /// </summary>
        /// <param name="_layer">
        ///   layer for which object is a classifier
        /// </param>
        public DRAROVEL_ClassificationVector(DRAROVEL_LayerVector _layer )
        {
            doCreate(_layer);

            classField = "";
            // By default sizes run from 1 to 480 and classes differ by color.
            stepsMin = DRAROVEL_ClassificationVector.C_MIN_STEPS;
            stepsMax = DRAROVEL_ClassificationVector.C_MAX_STEPS;
            renderType = DRAROVEL_ClassificationRenderType.Color;
        }
        #endregion
    }
}
