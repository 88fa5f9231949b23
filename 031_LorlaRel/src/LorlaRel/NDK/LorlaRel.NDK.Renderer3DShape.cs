using System;

using LorlaRel.RTL;
using LorlaRel.RTL.Exceptions;
using LorlaRel.NDK.LocalLegacy;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Renderer 3D Shape. Used as a container for DRAROVEL components to
    ///   proper render a shape as a MultiPatch.
    /// </summary>
    public class DRAROVEL_Renderer3DShape : DRAROVEL_BaseObjectDisposable
    {
        /// <summary>
        /// Points holds every part back to back. PartOffsets[i] is the exclusive end index of part
        /// i in Points, so part i runs from PartOffsets[i-1] (or 0) up to PartOffsets[i]. Example:
        /// parts of 3 and 2 points give {3, 5}.
        /// </summary>
        internal DRAROVEL_Point3DList Points;
        /// <summary>
        /// Null means the shape has no parts.
        /// </summary>
        internal int[] PartOffsets;
        internal DRAROVEL_ShapeType shapeKind;
        internal long uniqueId;
        internal DRAROVEL_Layer owningLayer;
        internal bool selectedFlag;
        internal int markerSize;
        internal bool showCeilingFlag;
        internal bool showWallsFlag;
        internal DRAROVEL_Color fillColor;
        internal DRAROVEL_Color outlineColorValue;
        internal string textureName;
        internal string outlineTextureName;
        internal DRAROVEL_MarkerStyle markerStyleValue;
        internal DRAROVEL_3DGroundType groundKind;
        internal DRAROVEL_3DBasementType basementKind;
        internal double scaleZValue;
        internal double falseZValue;
        internal double scaleMValue;
        internal double falseMValue;
        internal DRAROVEL_Point centroidPoint;
        internal DRAROVEL_Bitmap labelBitmapValue;
        internal System.Drawing.Point labelSizeValue;
        internal System.Drawing.Point bitmapSizeValue;
        internal double labelZValue;
        internal double labelBValue;
        internal int[] vertexColorIndices;

        /// <inheritdoc/>
        protected internal override void doDestroy()
        {
            object ll;
            object llbmp;

            // FreeObject takes an object by ref, so each field goes through a local and gets back
            // whatever FreeObject leaves in it. The shape owns Points and the label bitmap, so
            // anything assigned to LabelBitmap is freed here.
            ll = Points;
            __Global.FreeObject(ref ll);
            Points = ll as DRAROVEL_Point3DList;

            llbmp = labelBitmapValue;
            __Global.FreeObject(ref llbmp);
            labelBitmapValue = llbmp as DRAROVEL_Bitmap;

            // This object's own fields are released before the base teardown runs.
            base.doDestroy();
        }

        /// <summary>
        ///   Create a DRAROVEL_Renderer3DShape.
        /// </summary>
        /// <param name="_type">
        ///   type of shape
        /// </param>
        /// <param name="_uid">
        ///   shape UID
        /// </param>
        /// <param name="_layer">
        ///   shape layer
        /// </param>
        public DRAROVEL_Renderer3DShape(
                   DRAROVEL_ShapeType _type,
                   long _uid,
                   DRAROVEL_Layer _layer
                 )
        {
            shapeKind = _type;
            uniqueId = _uid;
            Layer = _layer;
            // The shape starts with an empty point list and zero parts. AddPart must be called
            // before the first AddPoint3D.
            Points = new DRAROVEL_Point3DList();
            PartOffsets = null;
        }

        /// <summary>
        ///   Reset all coordinates in the shape.
        /// </summary>
        public void Reset()
        {
            // After a reset, AddPart is required again before any points can be added.
            Points.Clear();
            PartOffsets = null;
        }

        /// <summary>
        ///   Adds a new shape part. Adding a new shape part doesn't require a following
        ///   AddPoint method call. New points will be added to this newly crated part.
        /// </summary>
        public void AddPart()
        {
            int current;

            // The new part starts where the previous one ends, so it stays empty until points are
            // added.
            if (GetNumParts() == 0)
                current = 0;
            else
                current = PartOffsets[GetNumParts() - 1];

            int sz = (PartOffsets != null) ? PartOffsets.Length : 0;
            var front = sz;
            var back = front + 1;

            // Array.Resize allocates the array when PartOffsets is null. The array grows by
            // exactly one, which copies it on every new part.
            Array.Resize<int>(ref PartOffsets, back);
            PartOffsets[front] = current;
        }

        /// <summary>
        ///   Adds a new shape point.
        /// </summary>
        /// <param name="_ptg">
        ///   3D point
        /// </param>
        public void AddPoint3D(DRAROVEL_Point3D _ptg)
        {
            // The point is appended at the end of Points, and that is where the last part ends, so
            // points always go to the last part. At least one part must exist, because otherwise
            // PartOffsets is null and indexing it throws.
            Points.Add(_ptg);

            int sz = (PartOffsets != null) ? PartOffsets.Length : 0;
            var back = sz - 1;
            // Only the last end index is bumped, so the ranges of earlier parts stay unchanged.
            PartOffsets[back]++;
        }


        /// <summary>
        ///   Returns shape's point.
        /// </summary>
        /// <param name="_part">
        ///   part index
        /// </param>
        /// <param name="_pos">
        ///   point index
        /// </param>
        /// <returns>
        ///   point
        /// </returns>
        public DRAROVEL_Point3D GetPoint3D(int _part, int _pos)
        {
            int ip;

            // Example with {3, 5}: part 1, point 1 reads Points[4]. _pos is not checked against
            // the part size, so the caller must keep it below GetPartSize(_part).
            if (_part == 0)
                ip = 0;
            else
                ip = PartOffsets[_part - 1];

            int _index = ip + _pos;
            var _result = Points[_index];

            return _result;
        }

        /// <summary>
        ///   Returns the number of points in a shape.
        /// </summary>
        /// <returns>
        ///   number of points
        /// </returns>
        public int GetNumPoints()
        {
            // This counts the points across all parts, not just one.
            var _result = Points.Count;

            return _result;
        }

        /// <summary>
        ///   Returns the number of shape's part.
        /// </summary>
        /// <returns>
        ///   number of parts
        /// </returns>
        public int GetNumParts()
        {
            var _result = PartOffsets != null ? PartOffsets.Length : 0;

            return _result;
        }

        /// <summary>
        ///   Returns shape's part size.
        /// </summary>
        /// <param name="_part">
        ///   part index
        /// </param>
        /// <returns>
        ///   part size
        /// </returns>
        public int GetPartSize(int _part)
        {
            int ip;

            if (_part == 0)
                ip = 0;
            else
                ip = PartOffsets[_part - 1];

            // Example with {3, 5}: part 0 has 3 points and part 1 has 2.
            var _result = PartOffsets[_part] - ip;

            return _result;
        }

        /// <summary>
        ///   Type of a shape.
        /// </summary>
        public DRAROVEL_ShapeType ShapeType
        {
            get
            {
                return shapeKind;
            }
        }

        /// <summary>
        ///   Uid of a shape.
        /// </summary>
        public long Uid
        {
            get
            {
                return uniqueId;
            }
        }

        /// <summary>
        ///   Layer assigned to a container.
        /// </summary>
        public DRAROVEL_Layer Layer
        {
            get
            {
                return owningLayer;
            }
            set
            {
                owningLayer = value;
            }
        }

        /// <inheritdoc cref="DRAROVEL_ShapeAbstract.IsSelected"/>
        public bool IsSelected
        {
            get
            {
                return selectedFlag;
            }
            set
            {
                selectedFlag = value;
            }
        }

        /// <summary>
        ///  Size of line drawing width or point spot.
        /// </summary>
        public int Size
        {
            get
            {
                return markerSize;
            }
            set
            {
                markerSize = value;
            }
        }

        /// <summary>
        ///  Is the shape ceiling visible?
        /// </summary>
        public bool ShowCeiling
        {
            get
            {
                return showCeilingFlag;
            }
            set
            {
                showCeilingFlag = value;
            }
        }

        /// <summary>
        ///  Are the shape walls visible?
        /// </summary>
        public bool ShowWalls
        {
            get
            {
                return showWallsFlag;
            }
            set
            {
                showWallsFlag = value;
            }
        }

        /// <summary>
        ///  Color of the area.
        /// </summary>
        public DRAROVEL_Color Color
        {
            get
            {
                return fillColor;
            }
            set
            {
                fillColor = value;
            }
        }

        /// <inheritdoc cref="DRAROVEL_ShapeAbstract.OutlineColor"/>
        public DRAROVEL_Color OutlineColor
        {
            get
            {
                return outlineColorValue;
            }
            set
            {
                outlineColorValue = value;
            }
        }

        /// <summary>
        ///  Path to file of JPEG or Bitmap file with texture image.
        /// </summary>
        public string Texture
        {
            get
            {
                return textureName;
            }
            set
            {
                textureName = value;
            }
        }

        /// <summary>
        ///  Path to file of JPEG or Bitmap file with outline's texture image.
        /// </summary>
        public string OutlineTexture
        {
            get
            {
                return outlineTextureName;
            }
            set
            {
                outlineTextureName = value;
            }
        }

        /// <inheritdoc cref="DRAROVEL_ShapeAbstract.MarkerStyle"/>
        public DRAROVEL_MarkerStyle MarkerStyle
        {
            get
            {
                return markerStyleValue;
            }
            set
            {
                markerStyleValue = value;
            }
        }
        /// <summary>
        ///  Should an object be floating like on water (DRAROVEL_3DGroundType.Water) or should be
        ///  adjusted to Terrain (DRAROVEL_3DGroundType.Terrain)
        /// </summary>
        public DRAROVEL_3DGroundType Ground
        {
            get
            {
                return groundKind;
            }
            set
            {
                groundKind = value;
            }
        }

        /// <summary>
        ///  Add base or vertical offset below terrain.
        /// </summary>
        public DRAROVEL_3DBasementType Basement
        {
            get
            {
                return basementKind;
            }
            set
            {
                basementKind = value;
            }
        }

        /// <summary>
        ///  Scale of a Z axis.
        /// </summary>
        public double ScaleZ
        {
            get
            {
                return scaleZValue;
            }
            set
            {
                scaleZValue = value;
            }
        }

        /// <summary>
        ///  Offset of a Z axis.
        /// </summary>
        public double FalseZ
        {
            get
            {
                return falseZValue;
            }
            set
            {
                falseZValue = value;
            }
        }

        /// <summary>
        ///  Scale of a M axis.
        /// </summary>
        public double ScaleM
        {
            get
            {
                return scaleMValue;
            }
            set
            {
                scaleMValue = value;
            }
        }

        /// <summary>
        ///  Offset of a M axis.
        /// </summary>
        public double FalseM
        {
            get
            {
                return falseMValue;
            }
            set
            {
                falseMValue = value;
            }
        }

        /// <summary>
        ///  Centroid coordinates of a shape.
        /// </summary>
        public DRAROVEL_Point Centroid
        {
            get
            {
                return centroidPoint;
            }
            set
            {
                centroidPoint = value;
            }
        }

        /// <summary>
        ///  Label bitmap.
        /// </summary>
        public DRAROVEL_Bitmap LabelBitmap
        {
            get
            {
                return labelBitmapValue;
            }
            set
            {
                labelBitmapValue = value;
            }
        }

        /// <summary>
        ///  Label pixel size.
        /// </summary>
        public System.Drawing.Point LabelSize
        {
            get
            {
                return labelSizeValue;
            }
            set
            {
                labelSizeValue = value;
            }
        }

        /// <summary>
        ///  Bitmap pixel size.
        /// </summary>
        public System.Drawing.Point BitmapSize
        {
            get
            {
                return bitmapSizeValue;
            }
            set
            {
                bitmapSizeValue = value;
            }
        }

        /// <summary>
        ///  Z level for Label/Bitmap
        /// </summary>
        public double LabelZ
        {
            get
            {
                return labelZValue;
            }
            set
            {
                labelZValue = value;
            }
        }

        /// <summary>
        ///  Elevation for Label/Bitmap
        /// </summary>
        public double LabelB
        {
            get
            {
                return labelBValue;
            }
            set
            {
                labelBValue = value;
            }
        }

        /// <summary>
        ///  Vertex custom color (alpha value is ignored).
        /// </summary>
        public int[] VertexColors
        {
            get
            {
                return vertexColorIndices;
            }
            // The array is stored by reference, not copied, so later changes the caller makes to
            // it show up here.
            set
            {
                vertexColorIndices = value;
            }
        }
    }
}
