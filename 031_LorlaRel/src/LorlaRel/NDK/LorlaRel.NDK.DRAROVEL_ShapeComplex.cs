/*
 * Represents one shape built from a list of child shapes. Extents, areas, lengths, flashing and
 * export are computed from the children, while the point-level members (AddPoint, Distance2Part
 * and their variants) do nothing or return -1. AddShape links each child to this shape and its
 * layer and, while the lock is below Internal, widens the layer extent. The intersection methods
 * build a new complex under a lock, copying or clipping each child, and release it through Unlock,
 * which uses the lock level to decide whether the layer extent and index are updated. Locate picks
 * the nearest child under visibility and precision rules.
 */
using System;

namespace LorlaRel.NDK
{
    public class DRAROVEL_ShapeComplex : DRAROVEL_Shape
    {
        /// <summary>
        /// Child shapes in insertion order. The list is created in the constructor only after the
        /// base constructor returns. checkIsEmpty and Recreate allow it to be null, while most
        /// other members use it without a check.
        /// </summary>
        internal DRAROVEL_ShapeList FShapes;

        protected internal int fget_ShapesCount() {
            int Result = FShapes.Count;
            return Result;
        }

        /// <summary>
        /// A complex shape reports a smart size of 0 whatever its children hold.
        /// </summary>
        protected internal override int fget_SmartSize()
        {
            int Result = 0 ;
            return Result;
        }
        
        /// <summary>
        /// Starts from the no-world extent and folds in each child extent with GisMaxExtent,
        /// skipping children whose extent is no-world; with no children, or only such children, the
        /// result stays no-world.
        /// </summary>
        protected internal override DRAROVEL_Extent fget_Extent()
        {
            DRAROVEL_Extent Result = LorlaRel.NDK.__Global.GisNoWorld();
            // Loop pattern used throughout: the last index is Count - 1 and the test skips an
            // empty list. The bound is then raised to Count and the do-while visits indexes 0 to
            // Count - 1, so with 3 children the bound becomes 3 and i runs 0, 1, 2.
            int length_0 = FShapes.Count - 1 ;
            int i_0 = 0;
            if( i_0 <= length_0 )
            {
                length_0 += 1;
                do {
                    if( !LorlaRel.NDK.__Global.GisIsNoWorld( FShapes[ i_0 ].Extent ) )
                    {
                        Result = LorlaRel.NDK.__Global.GisMaxExtent( Result, FShapes[ i_0 ].Extent ) ;
                    }
                    i_0++;
                } while( i_0 != length_0 ) ;
            }
            return Result;
        }
        /// <summary>
        /// Same fold as the extent getter, over each child's ProjectedExtent.
        /// </summary>
        protected internal override DRAROVEL_Extent fget_ProjectedExtent()
        {
            DRAROVEL_Extent Result = LorlaRel.NDK.__Global.GisNoWorld();
            int length_0 = FShapes.Count - 1 ;
            int i_0 = 0;
            if( i_0 <= length_0 )
            {
                length_0 += 1;
                do {
                    if( !LorlaRel.NDK.__Global.GisIsNoWorld( FShapes[ i_0 ].ProjectedExtent ) )
                    {
                        Result = LorlaRel.NDK.__Global.GisMaxExtent( Result, FShapes[ i_0 ].ProjectedExtent ) ;
                    }
                    i_0++;
                } while( i_0 != length_0 ) ;
            }
            return Result;
        }

        /// <summary>
        /// Sets the field directly and pushes the same layer to every child, keeping children on
        /// their parent's layer; AddShape does the same for children added later.
        /// </summary>
        protected internal override void fset_Layer(
              DRAROVEL_LayerVector _layer)
        {
            FLayer = _layer ;
            {
                int length_0 = FShapes.Count - 1 ;
                int i_0 = 0;
                if( i_0 <= length_0 )
                {
                    length_0 += 1;
                    do {
                        FShapes[ i_0 ].Layer = _layer ;
                        i_0++;
                    } while( i_0 != length_0 ) ;
                }
            }
        }

        /// <summary>
        /// Only this shape's own selection changes; children are not touched.
        /// </summary>
        protected internal override void fset_IsSelected(
              bool _value)
        {
            base.fset_IsSelected(_value);
        }
        
        /// <summary>
        /// Only the child count is looked at, so a complex holding only empty children still counts
        /// as not empty here.
        /// </summary>
        protected internal override bool checkIsEmpty()
        {
            bool Result ;
            if( FShapes != null )
            {
                Result = FShapes.Count == 0;
            }
            else
            {
                Result = true ;
            }
            return Result;
        }

        /// <summary>
        /// Both branches build a new complex with this shape's Uid and Layer, copy attributes with
        /// JoinShape and AddParts, and lock it before adding children. When this shape lies fully
        /// inside the extent, each child is deep copied unchanged; otherwise each child is clipped
        /// by its own getIntersectInternal and null results are dropped. The result is never null,
        /// though it may hold no children.
        /// </summary>
        internal override DRAROVEL_Shape getIntersectInternal(DRAROVEL_Extent _extent, bool _lockInternal2)
        {
            DRAROVEL_Shape shpL;
            DRAROVEL_Shape Result = null;
            if( IsInsideExtent( _extent, DRAROVEL_InsideType.Full ) )
            {
                Result = new LorlaRel.NDK.DRAROVEL_ShapeComplex( (DRAROVEL_Shape)null ,  (DRAROVEL_Bytes)null ,  false ,  Uid ,  Layer );
                JoinShape( this, Result ) ;
                AddParts( this, Result ) ;
               // The lock is set before children are added; under the Internal lock, AddShape does
               // not widen the layer extent, since that needs a lock below Internal.
               if( _lockInternal2 ) {
                   Result.Lock( DRAROVEL_Lock.Internal2 );
               } else {
                   Result.Lock( DRAROVEL_Lock.Internal );
               }
               {
                   int length_0 = ShapesCount - 1 ;
                   int i_0 = 0;
                   if( i_0 <= length_0 )
                   {
                       length_0 += 1;
                       do {
                           shpL = GetShape( i_0 ) ;
                           if( shpL != null )
                           {
                               ((DRAROVEL_ShapeComplex)(Result)).AddShape( shpL.CreateCopy() );;
                           }
                           i_0++;
                       } while( i_0 != length_0 ) ;
                   }
               }
               // With Internal2, Unlock only clears the modified flag. With Internal it leaves
               // Extent3D alone but still updates the index when the result is modified, unmapped,
               // non-empty and has a layer.
               Result.Unlock();
            }
            else
            {
                Result = new LorlaRel.NDK.DRAROVEL_ShapeComplex( (DRAROVEL_Shape)null ,  (DRAROVEL_Bytes)null ,  false ,  Uid ,  Layer );
                JoinShape( this, Result ) ;
                AddParts( this, Result ) ;
               if( _lockInternal2 ) {
                   Result.Lock( DRAROVEL_Lock.Internal2 );
               } else {
                   Result.Lock( DRAROVEL_Lock.Internal );
               }
               {
                   int length_0 = ShapesCount - 1 ;
                   int i_0 = 0;
                   if( i_0 <= length_0 )
                   {
                       length_0 += 1;
                       do {
                           // A child whose own intersection returns null is left out of the
                           // result.
                           shpL = GetShape( i_0 ).getIntersectInternal(_extent, _lockInternal2) ;
                           if( shpL != null )
                           {
                               ((DRAROVEL_ShapeComplex)(Result)).AddShape( shpL );;
                           }
                           i_0++;
                       } while( i_0 != length_0 ) ;
                   }
               }
               Result.Unlock();}
            return Result;
        }

        /// <summary>
        /// Mirrors getIntersectInternal step for step but clips children with
        /// getIntersectInternal3D.
        /// </summary>
        internal override DRAROVEL_Shape getIntersectInternal3D(DRAROVEL_Extent _extent, bool _lockInternal2)
        {
            DRAROVEL_Shape shpL;
            DRAROVEL_Shape Result = null;
            if( IsInsideExtent( _extent, DRAROVEL_InsideType.Full ) )
            {
                Result = new LorlaRel.NDK.DRAROVEL_ShapeComplex( (DRAROVEL_Shape)null ,  (DRAROVEL_Bytes)null ,  false ,  Uid ,  Layer );
                JoinShape( this, Result ) ;
                AddParts( this, Result ) ;
               if( _lockInternal2 ) {
                   Result.Lock( DRAROVEL_Lock.Internal2 );
               } else {
                   Result.Lock( DRAROVEL_Lock.Internal );
               }
               {
                   int length_0 = ShapesCount - 1 ;
                   int i_0 = 0;
                   if( i_0 <= length_0 )
                   {
                       length_0 += 1;
                       do {
                           shpL = GetShape( i_0 ) ;
                           if( shpL != null )
                           {
                               ((DRAROVEL_ShapeComplex)(Result)).AddShape( shpL.CreateCopy() );;
                           }
                           i_0++;
                       } while( i_0 != length_0 ) ;
                   }
               }
               Result.Unlock();
            }
            else
            {
                Result = new LorlaRel.NDK.DRAROVEL_ShapeComplex( (DRAROVEL_Shape)null ,  (DRAROVEL_Bytes)null ,  false ,  Uid ,  Layer );
                JoinShape( this, Result ) ;
                AddParts( this, Result ) ;
               if( _lockInternal2 ) {
                   Result.Lock( DRAROVEL_Lock.Internal2 );
               } else {
                   Result.Lock( DRAROVEL_Lock.Internal );
               }
               {
                   int length_0 = ShapesCount - 1 ;
                   int i_0 = 0;
                   if( i_0 <= length_0 )
                   {
                       length_0 += 1;
                       do {
                           shpL = GetShape( i_0 ).getIntersectInternal3D(_extent, _lockInternal2) ;
                           if( shpL != null )
                           {
                               ((DRAROVEL_ShapeComplex)(Result)).AddShape( shpL );;
                           }
                           i_0++;
                       } while( i_0 != length_0 ) ;
                   }
               }
               Result.Unlock();}
            return Result;
        }

        /// <summary>
        /// Empty complex with uid -1, no layer and unknown dimension.
        /// </summary>
        public DRAROVEL_ShapeComplex() : this(
            (DRAROVEL_Shape)null ,
             (DRAROVEL_Bytes)null ,
             false ,
             -1 ,
             (DRAROVEL_LayerVector)null ,
              DRAROVEL_DimensionType.Unknown
        )
        {
        }

        public DRAROVEL_ShapeComplex(
            DRAROVEL_Shape _source ,
            DRAROVEL_Bytes _ptr ,
            bool _mapped ,
            long _uid ,
            DRAROVEL_LayerVector _layer
        ) : this(
            _source,
            _ptr,
            _mapped,
            _uid,
            _layer,
            DRAROVEL_DimensionType.Unknown
        )
        {
        }

        public DRAROVEL_ShapeComplex(
            DRAROVEL_Shape _source ,
            DRAROVEL_Bytes _ptr ,
            bool _mapped ,
            long _uid ,
            DRAROVEL_LayerVector _layer ,
            DRAROVEL_DimensionType _dim
        ) : base(
            _source ,
            _ptr ,
            _mapped ,
            _uid ,
            _layer ,
            _dim
        )
        {
            // Runs after base(...) returns, so until then the list is null.
            FShapes    = new DRAROVEL_ShapeList();
            // Set after the base constructor, so the shape type reads Complex whatever the base
            // assigned.
            FShapeType = DRAROVEL_ShapeType.Complex;
        }

        public DRAROVEL_ShapeComplex(
            DRAROVEL_DimensionType _dim
        ) : this(
            (DRAROVEL_Shape)null ,
             (DRAROVEL_Bytes)null ,
             false ,
             -1 ,
             (DRAROVEL_LayerVector)null ,
            _dim
        )
        {
        }

        /// <summary>
        /// Base state is rebuilt first, then the children are replaced. A complex source gives a
        /// deep copy of each of its children, any other source becomes the single child as its own
        /// copy, and a null source leaves no children. When FShapes is still null, the child step
        /// is skipped.
        /// </summary>
        public override void Recreate(
                 DRAROVEL_Shape _source ,
                 DRAROVEL_Bytes _ptr ,
                 bool _mapped ,
                 long _uid ,
                 DRAROVEL_LayerVector _layer ,
                 DRAROVEL_DimensionType _dim = DRAROVEL_DimensionType.Unknown)
        {
            base.Recreate( _source, _ptr, _mapped, _uid, _layer, _dim );

            if( FShapes != null )
            {
                FShapes.Clear() ;

                if( _source != null )
                {
                    if( _source is LorlaRel.NDK.DRAROVEL_ShapeComplex )
                    {
                        {
                            int length_0 = ((DRAROVEL_ShapeComplex)(_source)).FShapes.Count - 1 ;
                            int i_0 = 0;
                            if( i_0 <= length_0 )
                            {
                                length_0 += 1;
                                do {
                                    AddShape( ((DRAROVEL_ShapeComplex)(_source)).FShapes[ i_0 ].CreateCopy() );
                                    i_0++;
                                } while( i_0 != length_0 ) ;
                            }
                        }
                    }
                    else
                    {
                        AddShape( _source.CreateCopy() );
                    }
                }
            }
        }

        /// <summary>
        /// The copy gets uid 0 and no layer, so AddShape gives its children a null layer. Each
        /// child is copied through its own CreateCopy, so nested complexes are copied to every
        /// depth.
        /// </summary>
        public override DRAROVEL_Shape CreateCopy()
        {
            DRAROVEL_Shape lvResult = new LorlaRel.NDK.DRAROVEL_ShapeComplex( this ,  (DRAROVEL_Bytes)null ,  false ,  0 ,  (DRAROVEL_LayerVector)null ,
              FDimension);

            int length_0 = FShapes.Count - 1 ;
            int i_0 = 0;
            if( i_0 <= length_0 )
            {
                length_0 += 1;
                do {
                    ((DRAROVEL_ShapeComplex)(lvResult)).AddShape( FShapes[ i_0 ].CreateCopy() );
                    i_0++;
                } while( i_0 != length_0 ) ;
            }

            return lvResult;
        }

        /// <summary>
        /// Points cannot be added to a complex directly; calls are ignored and geometry lives in
        /// the children.
        /// </summary>
        public override void AddPoint(
              DRAROVEL_Point _ptg)
        {
        }
        
        public override void AddPoint3D(
              DRAROVEL_Point3D _ptg)
        {
        }

        /// <summary>
        /// Returns -1 for any point and part; Locate measures distances on the children instead.
        /// </summary>
        public override double Distance2Part(
             DRAROVEL_Point _ptg,
             double _prec,
             int _part,
             ref DRAROVEL_Point _proj
        )
        {
            double lvResult = -1 ;
            return lvResult;
        }

        public override double Distance2PartCS(
             DRAROVEL_Point _ptg,
             double _prec,
             int _part,
             ref DRAROVEL_Point _proj
        )
        {
            double lvResult = -1 ;
            return lvResult;
        }

        /// <summary>
        /// Uses the centre of the projected extent, which is built from the children's projected
        /// extents, not an area-weighted centre.
        /// </summary>
        public override DRAROVEL_Point Centroid()
        {
            {DRAROVEL_Point lvResult = LorlaRel.NDK.__Global.GisCenterPoint( ProjectedExtent );return lvResult;}
        }

        /// <summary>
        /// Sums the children's areas: children of 2.5 and 4 give 6.5, and an empty complex gives 0.
        /// Overlapping children are each counted in full, with no overlap removed.
        /// </summary>
        public override double Area()
        {
            int length_0;
            double Result = 0 ;

            length_0 = FShapes.Count - 1 ;

            {
                int i_0 = 0;
                if( i_0 <= length_0 )
                {
                    length_0 += 1;
                    do {
                        Result = Result + FShapes[ i_0 ].Area() ;
                        i_0++;
                    } while( i_0 != length_0 ) ;
                }
            }

            return Result;
        }

        /// <summary>
        /// Same sum using each child's AreaCS.
        /// </summary>
        public override double AreaCS()
        {
            int length_0;
            double Result = 0 ;

            length_0 = FShapes.Count - 1 ;

            {
                int i_0 = 0;
                if( i_0 <= length_0 )
                {
                    length_0 += 1;
                    do {
                        Result = Result + FShapes[ i_0 ].AreaCS() ;
                        i_0++;
                    } while( i_0 != length_0 ) ;
                }
            }

            return Result;
        }

        /// <summary>
        /// Sums the children's lengths; with no children the result is 0.
        /// </summary>
        public override double Length()
        {
            int length_0;
            double Result = 0 ;

            length_0 = FShapes.Count - 1 ;

            {
                int i_0 = 0;
                if( i_0 <= length_0 )
                {
                    length_0 += 1;
                    do {
                        Result = Result + FShapes[ i_0 ].Length() ;
                        i_0++;
                    } while( i_0 != length_0 ) ;
                }
            }

            return Result;
        }

        /// <summary>
        /// Same sum using each child's LengthCS.
        /// </summary>
        public override double LengthCS()
        {
            int length_0;
            double Result = 0 ;

            length_0 = FShapes.Count - 1 ;

            {
                int i_0 = 0;
                if( i_0 <= length_0 )
                {
                    length_0 += 1;
                    do {
                        Result = Result + FShapes[ i_0 ].LengthCS() ;
                        i_0++;
                    } while( i_0 != length_0 ) ;
                }
            }

            return Result;
        }

        /// <summary>
        /// Each export format is produced by the matching complex export in
        /// DRAROVEL_GeometryFactory, which receives the whole complex.
        /// </summary>
        public override string ExportToGML()
        {
            {String lvResult = LorlaRel.NDK.DRAROVEL_GeometryFactory.GisExportComplexToGML( this );return lvResult;}
        }

        public override string ExportToEWKT()
        {
            {String lvResult = LorlaRel.NDK.DRAROVEL_GeometryFactory.GisExportComplexToEWKT( this );return lvResult;}
        }

        public override void ExportToEWKB(
              ref object _ewkb
        )
        {
            LorlaRel.NDK.DRAROVEL_GeometryFactory.GisExportComplexToEWKB(this, ref _ewkb) ;
        }
        
        public override string ExportToWKT()
        {
            {String lvResult = LorlaRel.NDK.DRAROVEL_GeometryFactory.GisExportComplexToWKT( this );return lvResult;}
        }

        public override void ExportToWKB(
               ref object _wkb
        )
        {
            LorlaRel.NDK.DRAROVEL_GeometryFactory.GisExportComplexToWKB( this, ref _wkb ) ;
        }

        public override void ExportToGDO(
               ref object _gdo
        )
        {
            LorlaRel.NDK.DRAROVEL_GeometryFactory.GisExportComplexToGDO( this, ref _gdo ) ;
        }

        public override void ExportToVAR(
               ref object _var
        )
        {
            LorlaRel.NDK.DRAROVEL_GeometryFactory.GisExportComplexToVAR( this, ref _var ) ;
        }

        public override string ExportToJSON()
        {
            {String lvResult = LorlaRel.NDK.DRAROVEL_GeometryFactory.GisExportComplexToJSON( this );return lvResult;}
        }

        /// <summary>
        /// Flashes each child in turn with the same count and delay; nothing is flashed for the
        /// complex itself.
        /// </summary>
        public override void Flash( 
              int _times ,
             int _delay
        )
        {
            int length_0 = FShapes.Count - 1 ;

            int i_0 = 0;
            if( i_0 <= length_0 )
            {
                length_0 += 1;
                do {
                    FShapes[ i_0 ].Flash(_times, _delay) ;
                    i_0++;
                } while( i_0 != length_0 ) ;
            }
        }


        /// <summary>
        /// A null shape is ignored. A complex source appends copies of its children to the existing
        /// ones without clearing first, unlike Recreate, so copying twice doubles the children. Any
        /// other shape goes to the base copy.
        /// </summary>
        public override void CopyGeometry(
              DRAROVEL_Shape _shape
        )
        {
            if (_shape == null)
                return;

            if( _shape is LorlaRel.NDK.DRAROVEL_ShapeComplex )
            {
                {
                    int length_0 = ((DRAROVEL_ShapeComplex)(_shape)).ShapesCount - 1 ;
                    int i_0 = 0;
                    if( i_0 <= length_0 )
                    {
                        length_0 += 1;
                        do {
                            AddShape( ((DRAROVEL_ShapeComplex)(_shape)).GetShape( i_0 ).CreateCopy() );
                            i_0++;
                        } while( i_0 != length_0 ) ;
                    }
                }
            }
            else
            {
                base.CopyGeometry( _shape );
            }
        }

        /// <summary>
        /// No lock means nothing to release. Internal2 only clears the modified flag and returns,
        /// leaving the lock set and the layer and index untouched. For other locks the finally
        /// always resets the lock and flag. The layer is touched only when the shape was modified,
        /// is not mapped, is not empty and has a layer.
        /// </summary>
        public override void Unlock()
        {
            if( FLock == DRAROVEL_Lock.None )
            {
                return;
            }
            if( FLock == DRAROVEL_Lock.Internal2 )
            {
                FIsModified = false ;
                return;
            }

            try
            {
                if (!FIsModified)
                    return;

                if (IsMapped)
                    return;

                if (IsEmpty)
                    return;

                if (Layer != null)
                {
                  // The layer's Extent3D is widened only for locks below Internal; the index is
                  // updated for any lock that reaches this point.
                  if( LorlaRel.NDK.__Global.GisLockLessThan( FLock, DRAROVEL_Lock.Internal ) )
                      Layer.Extent3D = LorlaRel.NDK.__Global.GisMaxExtent3D( Layer.Extent3D, Extent3D );
                    UpdateIndex();
                }
            }
            finally
            {
                FLock       = DRAROVEL_Lock.None ;
                FIsModified = false ;
            }
        }

        /// <summary>
        /// A null shape is ignored. The child gets this shape as parent and this shape's layer, the
        /// complex stops being empty and its extent is marked for recalculation. The same shape
        /// added twice is stored twice.
        /// </summary>
        public void AddShape(
            DRAROVEL_Shape _shp
        )
        {
            if( _shp == null )
            {
                return;
            }

            _shp.ParentShape = this ;

            _shp.Layer = Layer;
            FShapes.Add(_shp);
            FIsEmpty = false;

            fset_ExtentModified(true);

            if( Layer != null )
            {
                // The layer extent is widened only while the lock is below Internal, and only for
                // a non-empty child whose extent differs from the layer's; intersection results
                // locked at Internal skip this.
                if( LorlaRel.NDK.__Global.GisLockLessThan( FLock, DRAROVEL_Lock.Internal ) )
                {
                    if( !( _shp.IsEmpty )  )
                        if( !LorlaRel.NDK.__Global.GisIsSameExtent( _shp.Extent, Layer.Extent ) )
                        {
                            Layer.Extent = LorlaRel.NDK.__Global.GisMaxExtent( _shp.Extent, Layer.Extent );
                        }
                }
            }
        }

        /// <summary>
        /// Only the upper bound is tested: an index at or past Count deletes nothing but still
        /// marks the extent modified, and a negative index goes on to Delete.
        /// </summary>
        public void DeleteShape(
            int _index
        )
        {
            if( _index < FShapes.Count )
            {
                FShapes.Delete( _index );
            }
            // Checked even when nothing was deleted, so an already empty list keeps FIsEmpty true.
            if( FShapes.Count == 0)
            {
                FIsEmpty       = true;
            }

            fset_ExtentModified(true);

            if( Layer != null )
            {
                if( LorlaRel.NDK.__Global.GisLockLessThan( FLock, DRAROVEL_Lock.Internal ) )
                {
                    // The layer extent is merged with the new extent through GisMaxExtent, not
                    // rebuilt from the layer's other shapes.
                    if( !LorlaRel.NDK.__Global.GisIsSameExtent(Extent, Layer.Extent) )
                    {
                        Layer.Extent = LorlaRel.NDK.__Global.GisMaxExtent(Extent, Layer.Extent);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for an index at or past Count; a negative index reaches the list indexer.
        /// </summary>
        public DRAROVEL_Shape GetShape(
            int _index
        )
        {
            DRAROVEL_Shape Result;
            if ( _index < FShapes.Count )
            {
                Result = FShapes[_index];
            }
            else
              Result = null;
            return Result;
        }

        /// <summary>
        /// Finds the child nearest to _ptg. When _visible is set and the shape has a layer, the
        /// layer's params sections are checked first, and null is returned at once if none is
        /// visible. Each eligible child is then measured part by part, point-like children get a
        /// bonus, and the best adjusted distance wins. The winner is returned only when its raw
        /// distance is within the absolute value of _prec.
        /// </summary>
        public DRAROVEL_Shape Locate(
              DRAROVEL_Point _ptg,
              double _prec,
              bool _visible,
              ref double _dist
        )
        {
            int i, iShpId2;
            int length_0;
            double dLength, dLength2, dDistance, dDistance2, dThreashold;
            DRAROVEL_Point ptgTmp = default(DRAROVEL_Point);
            DRAROVEL_Shape shpL;
            double dPixelSize;
            bool lvContinue;

            // Starts near the largest double so the first measured part always passes the <= test.
            dDistance2 = 1.7e+308 ;
            dDistance = dDistance2;
            iShpId2 = -1;
            length_0 = 0;

            if( ( _visible ) && ( Layer != null ) )
            {
                Layer.prepareParamsCache( "" );
                length_0 = Layer.paramsCache.Count;
                lvContinue = false;
                {
                    // Scans sections from the last down and stops at the first visible one; an
                    // early return after this scan leaves _dist unchanged.
                    int length_1 = length_0 - 1 ;
                    int i_1 = length_1 ;
                    if( i_1 >= 0 )
                    {
                        do {
                            lvContinue = lvContinue || ( ((DRAROVEL_ParamsSectionVector)(Layer.paramsCache[ i_1 ])).Visible );
                            if( lvContinue )
                            {
                                break ;
                            }
                            i_1--;
                        } while( i_1 != -1 ) ;
                    }
                }
                if( !lvContinue )
                {
                    DRAROVEL_Shape lvResult = null;
                    return lvResult;
                }
            }

            // Pixel size is 3 divided by the viewer zoom: zoom 2 gives 1.5 map units, and with no
            // viewer it is 0.
            if( Viewer != null )
                dPixelSize = 3/Viewer.Ref.Zoom;
            else
                dPixelSize = 0;

            {
                int length_1 = FShapes.Count - 1 ;
                int i_1 = 0;
                if( i_1 <= length_1 )
                {
                    length_1 += 1;
                    do {
                        shpL = FShapes[ i_1 ] ;
                        // Hidden children are skipped only when _visible is set.
                        if( !( shpL.IsHidden ) || !( _visible ) )
                        {
                            // A polygon that does not contain the point is measured with an almost
                            // unlimited threshold, while every other child uses _prec.
                            if( ( shpL is LorlaRel.NDK.DRAROVEL_ShapePolygon ) &&
                                  !( LorlaRel.NDK.__Global.GisIsPointInsidePolygon( _ptg,
                                       ((DRAROVEL_ShapePolygon)(shpL)), -1)))
                            {
                                dThreashold = 1.7e+308 ;
                            }
                            else
                            {
                                dThreashold = _prec ;
                            }

                            lvContinue = true;
                            if( ( _visible ) && ( Layer != null )  )
                            {
                                // Children that the layer's params cache rejects are not measured.
                                lvContinue = Layer.checkParamsCache(shpL, 0);
                            }
                            if( lvContinue )
                            {
                                int length_2 = shpL.GetNumParts() - 1 ;
                                i = 0;
                                if( i <= length_2 )
                                {
                                    length_2 += 1;
                                    do {
                                        dLength = shpL.Distance2Part( _ptg, dThreashold, i, ref ptgTmp) ;

                                        switch (shpL.ShapeType)
                                        {
                                            case DRAROVEL_ShapeType.Point:
                                            case DRAROVEL_ShapeType.MultiPoint:
                                                {
                                                    // Points and multipoints are favoured. A point at
                                                    // raw distance 4.2 scores 4.2 - 1.5 = 2.7 at pixel
                                                    // size 1.5, or 4.2 * 0.9 = 3.78 without a viewer,
                                                    // and so beats a line at 4.
                                                    if( dPixelSize == 0 )
                                                        dLength2 = dLength * 0.9;
                                                    else
                                                        dLength2 = dLength - dPixelSize;
                                                    break ;
                                                }
                                            default:
                                                {
                                                    dLength2 = dLength;
                                                    break ;
                                                }
                                        }

                                        // The test is <=, so on a tie the later part or child
                                        // wins. _dist takes the raw distance, not the adjusted
                                        // one, and is set even when the final check then returns
                                        // null.
                                        if( dLength2 <= dDistance2 )
                                        {
                                            dDistance = dLength;
                                            dDistance2 = dLength2;
                                            iShpId2 = i_1;
                                            _dist = dDistance;
                                        }
                                        i++;
                                    } while( i != length_2 ) ;
                                }
                            }
                        }
                        i_1++;
                    } while( i_1 != length_1 ) ;
                }
            }

            // The raw distance of the best part is compared with |_prec|, so a negative precision
            // acts as its magnitude; with raw distance 3 and _prec -2 the result is null.
            if( ( dDistance <= LorlaRel.RTL.__Global.Abs( _prec ) ) && ( iShpId2 >= 0) )
            {
                DRAROVEL_Shape lvResult = FShapes[ iShpId2 ];return lvResult;
            }
            else
            {
                DRAROVEL_Shape lvResult = null;return lvResult;
            }
        }

        public int ShapesCount
        {
            get
            {
                return fget_ShapesCount() ;
            }
        }

        public override DRAROVEL_Shape.MetaClass GetMetaClass()
        {
            return LorlaRel.NDK.DRAROVEL_ShapeComplex.MetaClass.Instance;
        }

        public class MetaClass : LorlaRel.NDK.DRAROVEL_Shape.MetaClass
        {
            public static readonly LorlaRel.NDK.DRAROVEL_ShapeComplex.MetaClass Instance = new LorlaRel.NDK.DRAROVEL_ShapeComplex.MetaClass();
            protected internal MetaClass() : base() { }

            public override System.Type ActualType()
            {
                return typeof( LorlaRel.NDK.DRAROVEL_ShapeComplex );
            }

            public object @new()
            {
                return new LorlaRel.NDK.DRAROVEL_ShapeComplex();
            }

            public object @new(
                DRAROVEL_Shape _source ,
                DRAROVEL_Bytes _ptr ,
                bool _mapped ,
                long _uid ,
                DRAROVEL_LayerVector _layer
            )
            {
                return new LorlaRel.NDK.DRAROVEL_ShapeComplex( _source, _ptr, _mapped, _uid, _layer );
            }

            public override object @new(
                DRAROVEL_Shape _source ,
                DRAROVEL_Bytes _ptr ,
                bool _mapped ,
                long _uid ,
                DRAROVEL_LayerVector _layer ,
                DRAROVEL_DimensionType _dim
            )
            {
                return new LorlaRel.NDK.DRAROVEL_ShapeComplex( _source, _ptr, _mapped, _uid, _layer, _dim );
            }

            public override object @new(
                DRAROVEL_DimensionType _dim
            )
            {
                return new LorlaRel.NDK.DRAROVEL_ShapeComplex( _dim );
            }
        }
    }
}
