/*
 * Works out height ranges, view extents and terrain triangle strips for the abstract 3D renderer,
 * all through shared instance fields. calcInitialLevel sends every shape of the visible vector
 * layers through checkInitialLevel, which projects each shape's lowest and highest Z/M corner and
 * passes the results to A3b. setRangeExtent then merges those collected values with the DEM grid's
 * own min and max, according to the ground type. getVectorExtent, retGisExtent and setNormExtent
 * turn the camera state into a square around a point and map it into grid coordinates.
 * setEmptyWindow snaps window bounds to rough grid nodes, and fillVertexBuffer builds one row's
 * strip, using the lodStep, detWnd and firstRowFound state that it shares with those methods.
 */
#region Related units

using global::System.Drawing;

#endregion

namespace LorlaRel.NDK
{
	/// <summary>
	/// Abstract 3D  vector and grid renderer.
	/// </summary>
	public abstract partial class DRAROVEL_Renderer3DAbstract
		: DRAROVEL_ObjectDisposable
	{
		#region Protected Methods

		/// <summary>
		/// Calculate initial DEM level.
		/// </summary>
		protected internal void calcInitialLevel()
		{
			// Reset first, so a call with no vector layers (curVLSize of zero) leaves the level at
			// 0.
			InitialLevel = 0.0;
			for ( int i = 0 ; i <= curVLSize - 1 ; i++ ) {
				var vl = curVL[i].Lv;
				// checkInitialLevel reads currentVL rather than a parameter, so it must point at
				// this layer before ForEach starts calling back.
				currentVL = vl;
				// The visible map area is intersected with the layer's projected extent, converted
				// back to layer coordinates, and intersected with the layer's native extent. Only
				// shapes inside that cut area are enumerated.
				var ext = __Global.GisCommonExtent(
					oGIS.VisibleExtent,
					currentVL.ProjectedExtent
				);
				ext = currentVL.UnprojectExtent( ext );
				cutVectExtentL = __Global.GisCommonExtent(
					ext,
					currentVL.Extent
				);
				// A false result from ForEach ends the whole method, so any layers after this one
				// are not visited.
				if ( !vl.ForEach( cutVectExtentL, "", null, "", true,
					oGIS.ScaleAsFloat,
					checkInitialLevel ) ) return;
			}
		}

		/// <summary>
		/// Check the shape.
		/// </summary>
		/// <param name="_shp">shape in</param>
		/// <param name="_abort">if True - abort enumeration</param>
		protected internal void checkInitialLevel( DRAROVEL_Shape _shp,
												 ref bool _abort )
		{
			// Shapes of inactive layers add nothing to the level.
			if ( !_shp.Layer.Active ) return;
			// A complex shape contributes through its sub-shapes only. Each one is checked
			// recursively and gets the same abort flag, and the complex shape itself is never
			// locked or projected.
			if ( _shp.ShapeType == DRAROVEL_ShapeType.Complex ) {
				var complex = _shp as DRAROVEL_ShapeComplex;
				int count = complex.ShapesCount;
				for ( int index = 0 ; index <= count - 1 ; index++ ) {
					checkInitialLevel( complex.GetShape( index ), ref _abort );
				}
				return;
			}
			// The lock is released by the Unlock at the end, after both the min pass and the max
			// pass have projected their points.
			_shp.Lock( DRAROVEL_Lock.Projection );
            // Point 0 supplies the X/Y position. Its Z and M are replaced by the shape's minimum Z
            // and M whenever those lie strictly inside ±1e30.
            DRAROVEL_Point3D ptg = _shp.GetPoint3D( 0, 0 );
            if ( ( _shp.PointsZMin > -1e+30 ) &&
                 ( _shp.PointsZMin < 1e+30 ) ) {
                ptg.Z = _shp.PointsZMin;
            }
            if ( ( _shp.PointsMMin > -1e+30 ) &&
                 ( _shp.PointsMMin <  1e+30 ) ) {
                ptg.M = _shp.PointsMMin;
            }
			// Any Z or M still beyond ±1e30 is treated as 0 so it cannot reach the projection and
			// scaling below.
			if ( ( ptg.M < -1e+30 ) ||
				 ( ptg.M > 1e+30 ) ) {
				ptg.M = 0.0;
			}
			if ( ( ptg.Z < -1e+30 ) ||
				 ( ptg.Z > 1e+30 ) ) {
				ptg.Z = 0.0;
			}
			// The pre-projection height is kept so it can be restored when bIgnoreEllipsoidHeight
			// says the projection must not change Z.
			var tmpz = ptg.Z;
			currentVL.Project3D_Ref( ref ptg );
			if ( bIgnoreEllipsoidHeight )
				ptg.Z = tmpz;
			var prms = _shp.Params;
			// Layer scaling: for example, Z 10 with ScaleZ 2 and FalseZ 5 gives 25. tmpz then adds
			// mFactor times the scaled M on top of that height.
			ptg.Z = ( ptg.Z * prms.ScaleZ ) + prms.FalseZ;
			tmpz = ptg.Z + ( mFactor *
				( ( ptg.M * prms.ScaleM ) + prms.FalseM ) );
			// GroundType is a shared field, so after the loop it holds the ground type of the last
			// shape's layer. setRangeExtent reads it later.
			GroundType = currentVL.Params.Ground;
			// For OnDem only the height difference matters, so A3b gets 0 and |Z - tmpz|. Other
			// ground types pass the absolute heights. For example, Z 25 and tmpz 40 give (0, 15)
			// under OnDem.
			if ( GroundType != DRAROVEL_3DGroundType.OnDem )
				A3b( ptg.Z, tmpz );
			else
				A3b( 0.0, LorlaRel.RTL.__Global.Abs( ptg.Z -
					tmpz ) );
            // The same steps are repeated for the shape's maximum Z and M. ptg is reused as the
            // min pass left it, so any value that is not replaced here comes from that pass.
            if ( ( _shp.PointsZMax > -1e+30 ) &&
                 ( _shp.PointsZMax < 1e+30 ) ) {
                ptg.Z = _shp.PointsZMax;
            }
            if ( ( _shp.PointsMMax > -1e+30 ) &&
                 ( _shp.PointsMMax < 1e+30 ) ) {
                ptg.M = _shp.PointsMMax;
            }
			if ( ( ptg.M < -1e+30 ) ||
				 ( ptg.M > 1e+30 ) ) {
				ptg.M = 0.0;
			}
			if ( ( ptg.Z < -1e+30 ) ||
				 ( ptg.Z > 1e+30 ) ) {
				ptg.Z = 0.0;
			}
			tmpz = ptg.Z;
			currentVL.Project3D_Ref( ref ptg );
			if ( bIgnoreEllipsoidHeight )
				ptg.Z = tmpz;
			ptg.Z = ( ptg.Z * prms.ScaleZ ) + prms.FalseZ;
			tmpz = ptg.Z + ( mFactor * ( ( ptg.M * prms.ScaleM )
				+ prms.FalseM ) );
			if ( GroundType != DRAROVEL_3DGroundType.OnDem )
				A3b( ptg.Z, tmpz );
			else
				A3b( 0.0, LorlaRel.RTL.__Global.Abs( ptg.Z - tmpz ) );
			_shp.Unlock();
		}

		/// <summary>
		/// Get layer's Z & M values.
		/// </summary>
		protected internal void getLayerZMRange()
		{
			// Only the last entry of curVL is scanned, over its full extent, so curVLSize must be
			// at least 1.
			var lv = curVL[curVLSize - 1].Lv;
			if ( !lv.ForEach( lv.Extent, "", null, "", true,
				oGIS.ScaleAsFloat,
				getShapeZMRange ) ) return;
		}

		/// <summary>
		/// Get shape's Z & M values.
		/// </summary>
		/// <param name="_shp"> shape</param>
		/// <param name="_abort">if True - abort enumeration</param>
		protected internal void getShapeZMRange( DRAROVEL_Shape _shp,
											   ref bool _abort )
		{
			// Only the layer parameters FalseZ and FalseM are compared, never point coordinates.
			// Nz and Zmx rise together to the largest FalseZ seen, and Zmi falls to the smallest
			// one.
			if ( curVL[curVLSize - 1].Nz < _shp.Params.FalseZ ) {
				curVL[curVLSize - 1].Nz = _shp.Params.FalseZ;
				curVL[curVLSize - 1].Zmx = _shp.Params.FalseZ;
			}
			if ( curVL[curVLSize - 1].Zmi > _shp.Params.FalseZ ) {
				curVL[curVLSize - 1].Zmi = _shp.Params.FalseZ;
			}
			// M offsets are tracked the same way, with Nm and Mmx holding the largest and Mmi the
			// smallest.
			if ( curVL[curVLSize - 1].Nm < _shp.Params.FalseM ) {
				curVL[curVLSize - 1].Nm = _shp.Params.FalseM;
				curVL[curVLSize - 1].Mmx = _shp.Params.FalseM;
			}
			if ( curVL[curVLSize - 1].Mmi > _shp.Params.FalseM ) {
				curVL[curVLSize - 1].Mmi = _shp.Params.FalseM;
			}
		}

		/// <summary>
		/// Calculate vector layer extent.
		/// </summary>
		/// <returns> Calculated extent.</returns>
		protected internal DRAROVEL_Extent getVectorExtent()
		{
			double ext;
            System.Drawing.Point pt;
            DRAROVEL_Point tptg;
            pt = new System.Drawing.Point();
            // The half-width starts at the window X size and is enlarged by the ratio of eye
            // distance to radius. For example, wndXSize 10, dRadius 100 and ZEyeTarget + zOffset
            // 50 give 15. It is then multiplied by scrRatio when that exceeds 1 (2 gives 30), and
            // finally by vectorCoeff and detailCoeff.
            ext = wndXSize;
			ext *= ( dRadius + ZEyeTarget + zOffset ) / dRadius;
			if ( scrRatio > 1.0 ) ext *= scrRatio;
			ext = vectorCoeff * detailCoeff * ext;
			// In the default reference mode the square is centred under a screen point: the
			// horizontal centre, and a vertical fraction of 0.5 + 0.25·cos(90° − spinX). For
			// example, spinX 30 gives 0.625 of windowHeight.
			if ( referenceMode == DRAROVEL_Viewer3DReferenceLevelMode.Default ) {
				pt.X = (int)LorlaRel.RTL.__Global.TruncS( 0.5 * windowWidth );
				pt.Y = (int)LorlaRel.RTL.__Global.TruncS( ( 0.5 + 0.25 * LorlaRel.RTL.__Global.Cos(
					LorlaRel.RTL.__Global.DegToRad( 90 - spinX ) ) )  * windowHeight );
				tptg = screenTo3D( pt );
				scrExtent = __Global.GisExtent( tptg.X - ext, -tptg.Y -
					ext, tptg.X + ext, -tptg.Y + ext );
			} else
				scrExtent = __Global.GisExtent( -dTurn - ext, -FlyAngle -
					ext, -dTurn + ext, -FlyAngle + ext );
			// The swaps keep Min at or below Max even when the computed half-width is negative.
			if ( scrExtent.XMin > scrExtent.XMax ) {
				ext = scrExtent.XMin;
				scrExtent.XMin = scrExtent.XMax;
				scrExtent.XMax = ext;
			}
			if ( scrExtent.YMin > scrExtent.YMax ) {
				ext = scrExtent.YMin;
				scrExtent.YMin = scrExtent.YMax;
				scrExtent.YMax = ext;
			}
			// retGisExtent clamps scrExtent in place and maps it into grid coordinates.
			var result = retGisExtent();
			return result;
		}

		/// <summary>
		/// Calculate grids extent.
		/// </summary>
		/// <returns> Calculated extent.</returns>
		protected internal DRAROVEL_Extent retGisExtent()
		{
			double dx, dy, bsx, bsy, tmp;
			// The scene window is ±baseSize in X and ±baseSize·grdRatio in Y. These fields are
			// rewritten on every call.
			xMin = -baseSize;
			xMax = baseSize;
			yMin = -baseSize * grdRatio;
			yMax = baseSize * grdRatio;
			// An extent that sticks out past a bound is moved back inside, keeping its size. The
			// upper X bound is SpinStepX and the lower is ViewXMin; in Y the upper bound is
			// SpinStepZ and the lower is SpinStepY.
			if ( scrExtent.XMax > SpinStepX ) {
				tmp = scrExtent.XMax - SpinStepX;
				scrExtent.XMax = SpinStepX;
				scrExtent.XMin = scrExtent.XMin - tmp;
			}
			if ( scrExtent.XMin < ViewXMin ) {
				tmp = scrExtent.XMin - ViewXMin;
				scrExtent.XMin = ViewXMin;
				scrExtent.XMax = scrExtent.XMax - tmp;
			}
			if ( scrExtent.YMax > SpinStepZ ) {
				tmp = scrExtent.YMax - SpinStepZ;
				scrExtent.YMax = SpinStepZ;
				scrExtent.YMin = scrExtent.YMin - tmp;
			}
			if ( scrExtent.YMin < SpinStepY ) {
				tmp = scrExtent.YMin - SpinStepY;
				scrExtent.YMin = SpinStepY;
				scrExtent.YMax = scrExtent.YMax - tmp;
			}
			// When the extent is wider than the allowed X range, shifting cannot fit it, so it is
			// replaced by the fixed ±CutOffset square. Height is not checked this way.
			if ( scrExtent.XMax - scrExtent.XMin > SpinStepX - ViewXMin )
				scrExtent = __Global.GisExtent( -CutOffset, -CutOffset, CutOffset, CutOffset );
			bsx = gridsExt.XMax - gridsExt.XMin;
			bsy = gridsExt.YMax - gridsExt.YMin;
			dx = xMax - xMin;
			dy = yMax - yMin;
			// This is a linear map from the scene window to gridsExt, with Y flipped. For example,
			// with baseSize 1, grdRatio 1 and gridsExt 0..100 on both axes, a scene extent of ±0.5
			// becomes X 25..75 and Y 25..75, and a higher scene Y gives a lower grid Y.
			DRAROVEL_Extent result = __Global.GisExtent(
				gridsExt.XMin - bsx * ( xMin - scrExtent.XMin ) / dx,
				gridsExt.YMax - bsy * ( scrExtent.YMax - yMin ) / dy,
				gridsExt.XMin + bsx * ( scrExtent.XMax - xMin ) / dx,
				gridsExt.YMax + bsy * ( yMin - scrExtent.YMin ) / dy
			);
			return result;
		}

		/// <summary>
		/// Calculate normalized extent.
		/// </summary>
		/// <param name="_detail">if True - set detail extent</param>
		protected internal void setNormExtent( bool _detail )
		{
			double res;
            double dTurn2, dFly2;
            double _range;
            var position = new global::SharpDX.Vector3();
            DRAROVEL_Point position2;
            double len;
            // include reference level in extents  calculations
			res = wndXSize;
			// The eye-distance enlargement applies only when the origin point lies above zLevel;
			// _range is that height difference in zUnit steps.
			_range = ( GetOriginPoint().Z - zLevel ) / zUnit;
			if ( _range > 0.0 )
				res = res * ( dRadius + ZEyeTarget + zOffset ) / dRadius;
			if ( scrRatio > 1.0 ) res *= scrRatio;
			res = detailCoeff * res;
			// In detail mode the centre is found by casting a line from the camera toward a ground
			// point and intersecting it with the plane of the three fixed points, all of which
			// have Z = 0.
			if ( _detail ) {
				dTurn2 = 0.5 * ( -dTurn - cameraPositionEx.X );
				dFly2 = 0.5 * ( FlyAngle - cameraPositionEx.Y );
				// The ground point used here is halfway between the camera and the view position:
				// for example, dTurn 10 and camera X 4 give X -3. When the line does reach the
				// plane, the hit is that point itself, so both branches below give the same
				// centre.
				if ( ( _range < 0.0 ) || ( cameraPosition.X <= cameraHalfViewAngle ) ) {
					if ( intersectLinePlane( __Global.tL(
						(float)cameraPositionEx.X,
						(float)cameraPositionEx.Y,
						(float)cameraPositionEx.Z ),
						__Global.tL( (float)( -dTurn - dTurn2 ),
							(float)( FlyAngle - dFly2 ), 0 ), __Global.tL( 20, 0, 0 ), __Global.tL( 0, 20, 0 ), __Global.tL( -20, -20, 0 ), out position, out len ) )
						position2 = __Global.GisPoint( -position.X, position.Y );
					else
						position2 = __Global.GisPoint( -0.5 * ( -dTurn + cameraPositionEx.X ), 0.5 * ( FlyAngle +
							cameraPositionEx.Y ) );
				} else {
					// Otherwise the line aims at the view position (-dTurn, FlyAngle). When the
					// line runs parallel to the plane, the halfway point is used instead.
					if ( intersectLinePlane( __Global.tL(
						(float)cameraPositionEx.X,
						(float)cameraPositionEx.Y,
						(float)cameraPositionEx.Z ),
						__Global.tL( (float)( -dTurn ), (float)FlyAngle, 0 ), __Global.tL( 20, 0, 0 ), __Global.tL( 0, 20, 0 ), __Global.tL( -20, -20, 0 ), out position, out len ) )
						position2 = __Global.GisPoint( -position.X, position.Y );
					else
						position2 = __Global.GisPoint( -0.5 * ( -dTurn + cameraPositionEx.X ), 0.5 * ( FlyAngle +
							cameraPositionEx.Y ) );
				}
				// position2 already holds negated X, so the square is centred on the hit point's X
				// and on the negated Y, with half-width res.
				scrExtent = __Global.GisExtent( -position2.X - res, -position2.Y -
					res, -position2.X + res, -position2.Y + res );
			} else {
				// Rough mode skips the camera ray and centres a square, widened by roughCoeff, on
				// (-dTurn, -FlyAngle).
				res = roughCoeff * res;
				scrExtent = __Global.GisExtent( -dTurn - res, -FlyAngle - res, -dTurn +
					res, -FlyAngle + res );
			}
			if ( scrExtent.XMin > scrExtent.XMax ) {
				res = scrExtent.XMin;
				scrExtent.XMin = scrExtent.XMax;
				scrExtent.XMax = res;
			}
			if ( scrExtent.YMin > scrExtent.YMax ) {
				res = scrExtent.YMin;
				scrExtent.YMin = scrExtent.YMax;
				scrExtent.YMax = res;
			}
		}

		/// <summary>
		/// Calculate range extent.
		/// </summary>
		protected internal void setRangeExtent()
		{
			// With no DEM and no vector layers there is nothing to measure, so the range and the
			// initial level are zeroed.
			if ( ( noDem ) && ( curVLSize == 0 ) ) {
				rangeExtent.ZMin = 0.0;
				rangeExtent.ZMax = 0.0;
				InitialLevel = 0.0;
				return;
			}
			// ±3.4e38 act as "nothing found yet" markers. Any real height replaces them in the
			// min/max scan.
			CollectedZMin = 3.4e+38;
			CollectedZMax = -3.4e+38;
			rangeExtent.ZMin = CollectedZMin;
			rangeExtent.ZMax = CollectedZMax;
			if ( !noDem ) {
				for ( int i = 0 ; i <= demFrameSize - 1 ; i++ ) {
					for ( int j = 0 ; j <= demFrameSize - 1 ; j++ ) {
						// Cells equal to noDataValue are skipped, and only the demFrameSize by
						// demFrameSize corner of arGrid_r is scanned.
						if ( arGrid_r[i][j] != noDataValue ) {
							if ( arGrid_r[i][j] < rangeExtent.ZMin )
								rangeExtent.ZMin = arGrid_r[i][j];
							if ( arGrid_r[i][j] > rangeExtent.ZMax )
								rangeExtent.ZMax = arGrid_r[i][j];
						}
					}
				}
			}
			// The collected values are reset again so that values left over from an earlier call
			// cannot be mistaken for this call's results when they are read after
			// calcInitialLevel.
			CollectedZMin = 3.4e+38;
			CollectedZMax = -3.4e+38;

			if ( curVLSize > 0 ) {
				calcInitialLevel();
				// modify height level by gridpos
				if ( GroundType == DRAROVEL_3DGroundType.AboveDem ) {
					if ( !noDem ) {
						if ( CollectedZMax > 0 ) rangeExtent.ZMax = rangeExtent.ZMax + CollectedZMax;
						if ( CollectedZMin < rangeExtent.ZMin ) rangeExtent.ZMin = CollectedZMin;
					} else {
						rangeExtent.ZMin = CollectedZMin;
						rangeExtent.ZMax = CollectedZMax;
					}
				} else if ( GroundType == DRAROVEL_3DGroundType.AboveZero ) {
					if ( !noDem ) {
						if ( CollectedZMax > rangeExtent.ZMax )
							rangeExtent.ZMax = CollectedZMax;
						if ( CollectedZMin < rangeExtent.ZMin ) rangeExtent.ZMin = CollectedZMin;
					} else {
						rangeExtent.ZMin = CollectedZMin;
						rangeExtent.ZMax = CollectedZMax;
					}
				} else if ( GroundType == DRAROVEL_3DGroundType.OnDem ) {
					if ( !noDem ) {
						if ( CollectedZMax > 0 ) rangeExtent.ZMax = rangeExtent.ZMax + CollectedZMax;
					} else {
						rangeExtent.ZMin = CollectedZMin;
						rangeExtent.ZMax = CollectedZMax;
					}
				}
			}
			// A bound that still equals its marker, such as an all-noData grid with no layers,
			// falls back to zLevelMin or zLevelMax.
			double MegaMin = 3.4e+38;
			if ( ( rangeExtent.ZMin == CollectedZMin ) && ( CollectedZMin == MegaMin ) )
				rangeExtent.ZMin = zLevelMin;
			if ( ( rangeExtent.ZMax == CollectedZMax ) && ( CollectedZMax == -MegaMin ) )
				rangeExtent.ZMax = zLevelMax;
		}

		/// <summary>
		/// Subtract vectors.
		/// </summary>
		/// <param name="_out">out vector</param>
		/// <param name="_in1">in vector 1</param>
		/// <param name="_in2">in vector 2</param>
		/// <returns> out vector</returns>
		protected internal global::SharpDX.Vector3 vectorSubtract(
		  ref global::SharpDX.Vector3 _out,
		  global::SharpDX.Vector3 _in1,
		  global::SharpDX.Vector3 _in2
		  )
		{
			// Writes into _out and also returns a copy, so callers can use either one.
			_out.X = _in1.X - _in2.X;
			_out.Y = _in1.Y - _in2.Y;
			_out.Z = _in1.Z - _in2.Z;
			global::SharpDX.Vector3 result = _out;
			return result;
		}

		/// <summary>
		/// Vector dot product.
		/// </summary>
		/// <param name="_in1">in vectore 1</param>
		/// <param name="_in2">in vector 2</param>
		/// <returns> dot product</returns>
		protected internal float vectorDot(
		  global::SharpDX.Vector3 _in1,
		  global::SharpDX.Vector3 _in2
		  )
		{
			float result = ( _in1.X * _in2.X ) + ( _in1.Y * _in2.Y ) + ( _in1.Z *
				_in2.Z );
			return result;
		}

		/// <summary>
		/// Vector cross product.
		/// </summary>
		/// <param name="_out">out vector</param>
		/// <param name="_in1">in vectore 1</param>
		/// <param name="_in2">in vector 2</param>
		/// <returns> out vector</returns>
		protected internal global::SharpDX.Vector3 vectorCross(
		  ref global::SharpDX.Vector3 _out,
		  global::SharpDX.Vector3 _in1,
		  global::SharpDX.Vector3 _in2
		  )
		{
			// The standard right-handed cross product: for example, X cross Y gives Z.
			_out.X = ( _in1.Y * _in2.Z ) - ( _in1.Z * _in2.Y );
			_out.Y = ( _in1.Z * _in2.X ) - ( _in1.X * _in2.Z );
			_out.Z = ( _in1.X * _in2.Y ) - ( _in1.Y * _in2.X );
			global::SharpDX.Vector3 result = _out;
			return result;
		}

		/// <summary>
		/// Intersect a triangle with a ray.
		/// </summary>
		/// <param name="_v0">triangle point 1</param>
		/// <param name="_v1">triangle point 2</param>
		/// <param name="_v2">triangle point 3</param>
		/// <param name="_orig">ray original point</param>
		/// <param name="_dir">ray direction</param>
		/// <param name="_u" >point  intersection value</param>
		/// <param name="_v" >point intersection value</param>
		/// <param name="_d" >point intersection point</param>
		/// <returns> if true - intersected has been found</returns>
		protected internal bool intersectTriRay(
		  global::SharpDX.Vector3 _v0,
		  global::SharpDX.Vector3 _v1,
		  global::SharpDX.Vector3 _v2,
		  global::SharpDX.Vector3 _orig,
		  global::SharpDX.Vector3 _dir,
		  out float _u,
		  out float _v,
		  out float _d
		  )
		{
			// A ray/triangle test using the Möller–Trumbore algorithm. edge1 and edge2 span the
			// triangle from _v0, and p is the ray direction crossed with edge2.
			global::SharpDX.Vector3 edge1, edge2, p;
			float det;
			_u = 0;
			_v = 0;
			_d = 0;
			global::SharpDX.Vector3 result = new global::SharpDX.Vector3();
			edge1 = result;
			edge2 = result;
			p = result;
			global::SharpDX.Vector3 tvec = result, qvec = result;
			float inv_det;
			vectorSubtract( ref edge1, _v1, _v0 );
			vectorSubtract( ref edge2, _v2, _v0 );
			vectorCross( ref p, _dir, edge2 );
			det = vectorDot( edge1, p );
			// A determinant within ±1e-5 means the ray is almost parallel to the triangle's plane,
			// so no hit is reported.
			if ( ( det > -0.00001 ) && ( det < 0.00001 ) ) return false;
			vectorSubtract( ref tvec, _orig, _v0 );
			inv_det = (float)( 1.0 / det );
			// _u and _v are barycentric weights. A hit requires both to be non-negative with a sum
			// of at most 1, and each test returns as soon as it fails.
			_u = vectorDot( tvec, p ) * inv_det;
			if ( ( _u < 0.0 ) || ( _u > 1.0 ) )  return false;
			vectorCross( ref qvec, tvec, edge1 ); _v = vectorDot( _dir, qvec ) * inv_det;
			if ( ( _v < 0.0 ) || ( _u + _v > 1.0 ) )  return false;
			// _d is the distance along _dir, measured in lengths of _dir. True is returned
			// whatever the sign of _d.
			_d = vectorDot( edge2, qvec ) ;
			inv_det = (float)( 1.0 / det );
			_d = _d * inv_det;
			return true;
		}

		/// <summary>
		/// Intersect a line with a plane.
		/// </summary>
		/// <param name="_p1">line point 1</param>
		/// <param name="_p2">line point 2</param>
		/// <param name="_pa">plane point 1</param>
		/// <param name="_pb">plane point 2</param>
		/// <param name="_pc">plane point 3</param>
		/// <param name="_p">intersection point</param>
		/// <param name="_t">intersection point</param>
		/// <returns> if true - intersected has been found</returns>
		protected internal bool intersectLinePlane(
		  global::SharpDX.Vector3 _p1,
		  global::SharpDX.Vector3 _p2,
		  global::SharpDX.Vector3 _pa,
		  global::SharpDX.Vector3 _pb,
		  global::SharpDX.Vector3 _pc,
		  out global::SharpDX.Vector3 _p,
		  out double _t
		  )
		{
			var n = new global::SharpDX.Vector3();
            global::SharpDX.Vector3 result = new global::SharpDX.Vector3();
            _p = result;
            _t = 0;
            // The plane normal is (pb − pa) × (pc − pa). For the three points setNormExtent uses,
            // this lies along Z.
            n.X = ( ((_pb.Y - _pa.Y) * (_pc.Z - _pa.Z))
                - ((_pb.Z - _pa.Z) * (_pc.Y - _pa.Y)) );
            n.Y = ( ((_pb.Z - _pa.Z) * (_pc.X - _pa.X))
                - ((_pb.X - _pa.X) * (_pc.Z - _pa.Z)) );
            n.Z = ( ((_pb.X - _pa.X) * (_pc.Y - _pa.Y))
                - ((_pb.Y - _pa.Y) * (_pc.X - _pa.X)) );
            // Both arguments are n, which matters because normalizeVector divides the components
            // already in _out. A degenerate plane gives n = (0,1,0).
            normalizeVector( ref n, ref n );
            double d2, t1, t;
			d2 = -n.X * _pa.X - n.Y * _pa.Y - n.Z * _pa.Z;
            // t is the segment's component along the unit normal. Below 1e-4 the line counts as
            // parallel and nothing is written beyond zero outputs.
            t = (n.X * (_p2.X - _p1.X)) + (n.Y * (_p2.Y - _p1.Y))
                + (n.Z * (_p2.Z - _p1.Z));
			if ( LorlaRel.RTL.__Global.Abs( t ) < 0.0001 ) return false;
			// t1 is the line parameter of the hit and is not limited to 0..1, so the point can lie
			// beyond either end of the segment.
			t1 = -( d2 + ( n.X * _p1.X + n.Y * _p1.Y + n.Z * _p1.Z ) ) / t;
			_p.X = (float)( _p1.X + t1 * ( _p2.X - _p1.X ) );
			_p.Y = (float)( _p1.Y + t1 * ( _p2.Y - _p1.Y ) );
			_p.Z = (float)( _p1.Z + t1 * ( _p2.Z - _p1.Z ) );
			// _t returns the Euclidean distance from _p1 to the hit, not the parameter t1.
			_t = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( _p.X - _p1.X ) + LorlaRel.RTL.__Global.Sqr( _p.Y -
				_p1.Y ) + LorlaRel.RTL.__Global.Sqr( _p.Z - _p1.Z ) );
			return true;
		}

		/// <summary>
		/// Normalize vector.
		/// </summary>
		/// <param name="_in">in vector</param>
		/// <param name="_out">out vector</param>
		protected internal void normalizeVector( 
			ref global::SharpDX.Vector3 _in,
			ref global::SharpDX.Vector3 _out
			)
		{
			double len;
			len = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( _in.X ) + LorlaRel.RTL.__Global.Sqr( _in.Y
				) + LorlaRel.RTL.__Global.Sqr( _in.Z ) );
			// A zero-length input sets only Y to 1. Otherwise the components held in _out, not
			// _in, are divided by the length of _in.
			if ( len == 0 )
				_out.Y = 1;
			else {
				_out.X = (float)(_out.X / len);
				_out.Y = (float)(_out.Y / len);
				_out.Z = (float)(_out.Z / len);
			}
		}

		/// <summary>
		/// Check height grid extent.
		/// </summary>
		/// <returns> Result of check </returns>
		protected internal bool checkExtent()
		{
			bool result = true;
			// Fails only when detailExtent is exactly the ±CutOffset square, compared with
			// floating-point equality.
			if ( ( detailExtent.XMin == -CutOffset ) &&
				( detailExtent.XMax == CutOffset ) &&
				( detailExtent.YMin == -CutOffset ) &&
				( detailExtent.YMax == CutOffset ) ) result = false;
			return result;
		}

		/// <summary>
		/// Calculate visible extent.
		/// </summary>
		protected internal void setEmptyWindow()
		{
			int i;
			double sxt, syt;
            double xw, yh;
            // Spacing of rough grid nodes: the extent divided into demFrameSize − 1 intervals.
            xw = ( roughExtent.XMax - roughExtent.XMin
                ) / ( demFrameSize - 1 );
            yh = ( roughExtent.YMax - roughExtent.YMin
                ) / ( demFrameSize - 1 );
            // Each bound uses detailExtent when it lies inside normExt. Otherwise the bound is
            // snapped inward to a rough node lodStep apart. For example, rough X 0..100,
            // demFrameSize 11 and lodStep 2 give xw 10. normExt.XMin 15 then gives xMin1 20, and
            // normExt.XMax 85 steps from node 9 (90) down to 7, giving xMax1 70.
            if ( detailExtent.XMin > normExt.XMin )
                xMin1 = detailExtent.XMin;
            else {
                syt = normExt.XMin;
                i = 0;
                // The do-while test is strict, so the chosen node lies strictly inside normExt.
                // lodStep must already be set, and fillVertexBuffer sets it.
                do {
                    i = i + lodStep;
                    sxt = roughExtent.XMin + ( i * xw );
                }
                while ( !( sxt > syt ) );
                xMin1 = roughExtent.XMin + ( i * xw );
            }
            if ( detailExtent.XMax < normExt.XMax )
                xMax1 = detailExtent.XMax;
            else {
                syt = normExt.XMax;
                i = demFrameSize;
                do {
                    i = i - lodStep;
                    sxt = roughExtent.XMin + ( i * xw );
                }
                while ( !( sxt < syt ) );
                xMax1 = roughExtent.XMin + ( i * xw );
            }
            if ( detailExtent.YMin > normExt.YMin )
                yMin1 = detailExtent.YMin;
            else {
                syt = normExt.YMin;
                i = 0;
                do {
                    i = i + lodStep;
                    sxt = roughExtent.YMin + ( i * yh
                        );
                }
                while ( !( sxt > syt ) );
                yMin1 = roughExtent.YMin + ( i * yh );
            }
            if ( detailExtent.YMax < normExt.YMax )
                yMax1 = detailExtent.YMax;
            else {
                syt = normExt.YMax;
                i = demFrameSize;
                do {
                    i = i - lodStep;
                    sxt = roughExtent.YMin + ( i * yh
                        );
                }
                while ( !( sxt < syt ) );
                yMax1 = roughExtent.YMin + ( i * yh );
            }
		}

		/// <summary>
		/// Calculate boundary between detail and rough grids.
		/// </summary>
		/// <param name="_pardata">array of triangles strip</param>
		/// <param name="_len">length of triangles strip</param>
		protected internal void updateDemTexture(
			ref DRAROVEL_Renderer3DTextureVertex[] _pardata,
			int _len
			)
		{
			int i;
			float tmp;
            // One grid step in a 0..2 texture range: for example, demFrameSize 65 gives 2/64 =
            // 0.03125.
            tmp = (float)(2d / ( demFrameSize - 1 )
                );
            i = 1;
            // The walk visits strip vertex pairs (i − 1, i) at i = 1, 3, 5 and so on. The first
            // pair is read before the loop test, so _len must be at least 2.
            do {
                // A vertex at defaultZ takes its partner's texture coordinates. When only the
                // second vertex is at defaultZ, the first one's Tv is shifted by one grid step and
                // copied to the second, and Tu is left alone.
                if ( ( _pardata[i - 1].P.Z == defaultZ ) && ( _pardata[i].P.Z != defaultZ ) ) {
                    _pardata[i - 1].Tv = _pardata[i].Tv;
                    _pardata[i - 1].Tu = _pardata[i].Tu;
                } else if ( ( _pardata[i].P.Z == defaultZ ) && ( _pardata[i - 1].P.Z != defaultZ ) ) {
                    _pardata[i - 1].Tv = _pardata[i - 1].Tv + tmp;
                    _pardata[i].Tv = _pardata[i - 1].Tv;
                }
                // Interior pairs also copy coordinates to defaultZ vertices two slots away.
                // Because i is odd and above 1, i − 3 is at least 0, and i < _len − 2 keeps i + 2
                // inside the strip.
                if ( ( i > 1 ) && ( i < _len - 2 ) ) {
                    if ( ( _pardata[i].P.Z != defaultZ ) && ( _pardata[i - 2].P.Z == defaultZ ) ) {
                        _pardata[i - 2].Tu = _pardata[i].Tu;
                        _pardata[i - 2].Tv = _pardata[i].Tv;
                    }
                    if ( ( _pardata[i - 1].P.Z != defaultZ ) && ( _pardata[i - 3].P.Z == defaultZ ) ) {
                        _pardata[i - 3].Tu = _pardata[i - 1].Tu;
                        _pardata[i - 3].Tv = _pardata[i - 1].Tv;
                    }
                    if ( ( _pardata[i - 1].P.Z != defaultZ ) && ( _pardata[i + 1].P.Z == defaultZ ) ) {
                        _pardata[i + 1].Tu = _pardata[i - 1].Tu;
                        _pardata[i + 1].Tv = _pardata[i - 1].Tv;
                    }
                    if ( ( _pardata[i].P.Z != defaultZ ) && ( _pardata[i + 2].P.Z == defaultZ ) ) {
                        _pardata[i + 2].Tu = _pardata[i].Tu;
                        _pardata[i + 2].Tv = _pardata[i].Tv;
                    }
                }
                i = i + 2;
            }
            while ( i < _len );
		}

		/// <summary>
		/// Create DRAROVEL_Renderer3DTextureVertex strips.
		/// </summary>
		/// <param name="_row">base row</param>
		/// <param name="_mode"> if true - build detail window</param>
		/// <returns> 1 - if there is need to remove detail strips</returns>
		protected internal int fillVertexBuffer(
		  int _row,
		  bool _mode
		  )
		{
			int i;
			uint j, l, k;
			DRAROVEL_Renderer3DTextureVertex[] pardata = null;
			int xg, y, xgl, xe, ye, lx, xi, ys, yr, liner;
            bool skipos;
            i = 0;
            l = 1;
            // Only the single row _row is built, since l is fixed at 1.
            k = (uint)_row;
            // Grid stride for this level of detail, 2^lod: for example, lod 1 gives lodStep 2.
            lodStep = (int)LorlaRel.RTL.__Global.TruncS( LorlaRel.RTL.__Global.Power(
                2, lod * 1.0 ) );
            yr = 0;
            for ( j = 0 ; j <= l - 1 ; j++ ) {
                y = (int)( k + j );
                skipos = true;
                // Room for two vertices per stepped column plus four extra: for example,
                // demFrameSize 65 and lodStep 2 give 69.
                liner = (int)(LorlaRel.RTL.__Global.TruncS(2d * demFrameSize / lodStep) + 4L);
                System.Array.Resize( ref pardata, liner );
                i = 0;
                // The rough strip skips DemMarginSize columns at each side. Detail mode instead
                // spans detWnd, widened by one step on the right.
                xi = (int)LorlaRel.RTL.__Global.TruncS( 1.0 * DemMarginSize / lodStep );
                lx = demFrameSize - DemMarginSize;
                if ( _mode ) {
                    xi = (int)LorlaRel.RTL.__Global.TruncS( 1.0 * detWnd.Left / lodStep );
                    lx = detWnd.Right + lodStep;
                }
                // Each vertex is found from a flat index. Adding demFrameSize to the column moves
                // the vertex lodStep rows up. For example, with demFrameSize 65, lodStep 2, y 3
                // and xi 4, the upper vertex lands at column 8, row 8 and the lower at column 8,
                // row 6.
                ys = y * lodStep * demFrameSize;
                xg = xi + demFrameSize;
                xgl = xg * lodStep;
                xe = xgl % demFrameSize;
                ye = (int)LorlaRel.RTL.__Global.TruncS( 1.0 * ( xgl + ys ) / demFrameSize );
                // Each vertex gets its position from getGrdP, its normal from setGrdN and texture
                // values from textureValue, plus detailTexture in detail mode.
                pardata[i].P = getGrdP( xe, ye );
                pardata[i].N = setGrdN( xe, ye );
                textureValue( ref pardata, i, xe, ye, pardata[i].P.Z );
                if ( _mode ) // detail texture
                    detailTexture( ref pardata, i, xe, ye );
                i = i + 1;
                do {
                    xg = xi;
                    xgl = xg * lodStep;
                    xe = xgl % demFrameSize;
                    ye = (int)LorlaRel.RTL.__Global.TruncS( 1.0 * ( xgl + ys ) / demFrameSize );
                    pardata[i].P = getGrdP( xe, ye );
                    pardata[i].N = setGrdN( xe, ye );
                    textureValue( ref pardata, i, xe, ye, pardata[i].P.Z );
                    if ( _mode ) // detail texture
                        detailTexture( ref pardata, i, xe, ye );
                    i = i + 1;
                    // Once the strip has its first two vertices, a row lying wholly outside
                    // normExt in Y is dropped, and 0 is returned without drawing. Every path of
                    // this method returns 0.
                    if ( i == 2 ) {
                        if ( ( pardata[1].P.Y >= normExt.YMax ) || ( pardata[0].P.Y < normExt.YMin ) ) {
                            return 0;
                        }
                    }
                    xg = xi + demFrameSize + 1;
                    xgl = xg * lodStep;
                    xe = xgl % demFrameSize;
                    ye = (int)LorlaRel.RTL.__Global.TruncS( 1.0 * ( xgl + ys ) / demFrameSize );
                    // After a restart (i set to -1), the lower vertex just stored in slot 0 is
                    // overwritten by this upper one. The new strip therefore begins upper-first
                    // like the initial one, and the two-vertex check above runs again.
                    if ( i == 1 ) i = 0;
                    pardata[i].P = getGrdP( xe, ye );
                    pardata[i].N = setGrdN( xe, ye );
                    textureValue( ref pardata, i, xe, ye, pardata[i].P.Z );
                    if ( _mode ) // detail texture
                        detailTexture( ref pardata, i, xe, ye );
                    // In rough mode an upper vertex inside the xMin1..xMax1 / yMin1..yMax1 window
                    // is cut out of the strip. An upper vertex in range in X but above yMax1 sets
                    // skipos again.
                    if ( !_mode && ( ( pardata[i].P.X >= xMin1 ) && ( pardata[i].P.Y >= yMin1 ) &&
                        ( pardata[i].P.X <= xMax1 ) ) )
                    {
                        if ( ( pardata[i].P.Y <= yMax1 ) )
                        {
                            if ( skipos )
                            {
                                // Once a first row has been found, yr counts vertices inside the
                                // window. At the second one, the strip so far is drawn with
                                // setDemTexture, and later vertices restart the strip.
                                if ( ( i > 2 ) && ( firstRowFound ) )
                                {
                                    yr = yr + 1;
                                    if ( yr == 2 ) {
                                        setDemTexture( ref pardata, i, true );
                                        skipos = false;
                                    }
                                }
                                if ( ( firstRowFound ) && ( yr >= 2 ) ) i = -1;
                                // detWnd grows to cover grid column xe and strip row y.
                                // fillVertexBuffer uses it as the column range when called in
                                // detail mode.
                                if ( detWnd.Left > xe )
                                    detWnd = LorlaRel.RTL.__Global.Rect( xe, detWnd.Top, detWnd.Right,
                                        detWnd.Bottom );
                                if ( detWnd.Right < xe )
                                    detWnd = LorlaRel.RTL.__Global.Rect( detWnd.Left, detWnd.Top, xe,
                                        detWnd.Bottom );
                                if ( detWnd.Top > y )
                                    detWnd = LorlaRel.RTL.__Global.Rect( detWnd.Left, y, detWnd.Right
                                        , detWnd.Bottom );
                                if ( detWnd.Bottom < y )
                                    detWnd = LorlaRel.RTL.__Global.Rect( detWnd.Left, detWnd.Top, detWnd.Right
                                        , y );
                            } else if ( firstRowFound &&
                                ( xValue( xe + lodStep ) < xMax1 ) ) {
                                i = -1;
                            }
                            if ( detWnd.Left > xe )
                                detWnd = LorlaRel.RTL.__Global.Rect( xe, detWnd.Top, detWnd.Right,
                                    detWnd.Bottom );
                            if ( detWnd.Right < xe )
                                detWnd = LorlaRel.RTL.__Global.Rect( detWnd.Left, detWnd.Top, xe,
                                    detWnd.Bottom );
                            if ( detWnd.Top > y )
                                detWnd = LorlaRel.RTL.__Global.Rect( detWnd.Left, y, detWnd.Right
                                    , detWnd.Bottom );
                            if ( detWnd.Bottom < y )
                                detWnd = LorlaRel.RTL.__Global.Rect( detWnd.Left, detWnd.Top, detWnd.Right
                                    , y );
                        }
                    else
                      skipos = true;
                    }
                    i = i + 1;

                    // The loop runs until the next stepped column would pass lx − 1.
                    xgl = ( xi + 1 ) * lodStep;
                    xi = xi + 1;

                } while ( !( xgl + lodStep > lx - 1 ) );
                    // Steps back one column so that the closing vertex is the lower-row partner of
                    // the last upper vertex.
                    xi = xi - 1;
                    xg = xi + 1;
                    xgl = xg * lodStep;
                    xe = xgl % demFrameSize;
                    ye = (int)LorlaRel.RTL.__Global.TruncS( 1.0 * ( xgl + ys ) / demFrameSize
                        );
                    pardata[i].P = getGrdP( xe, ye );
                    pardata[i].N = setGrdN( xe, ye );
                    textureValue( ref pardata, i, xe, ye, pardata[i].P.Z );
                    if ( _mode ) // detail texture
                        detailTexture( ref pardata, i, xe, ye );
          xe = xgl;
          i = i + 1;
          // When the stepped columns stop short of the grid edge, an upper and a lower vertex at
          // column demFrameSize − 1 are added. For example, demFrameSize 64 and lodStep 2 stop at
          // column 62, so column 63 is added.
          if ( ( xe < demFrameSize - 1 ) && ( lx == demFrameSize ) ) {
              xgl = lodStep * demFrameSize + demFrameSize - 1;
              xe = xgl % demFrameSize;
              ye = (int)LorlaRel.RTL.__Global.TruncS( 1.0 * ( xgl + ys ) / demFrameSize
                  );
              pardata[i].P = getGrdP( xe, ye );
              pardata[i].N = setGrdN( xe, ye );
              textureValue( ref pardata, i, xe, ye, pardata[i].P.Z );
              if ( _mode ) // detail texture
                  detailTexture( ref pardata, i, xe, ye );
              i = i + 1;
                      xgl = demFrameSize - 1;
              xe = xgl % demFrameSize;
              ye = (int)LorlaRel.RTL.__Global.TruncS( 1.0 * ( xgl + ys ) / demFrameSize
                  );
              pardata[i].P = getGrdP( xe, ye );
              pardata[i].N = setGrdN( xe, ye );
              textureValue( ref pardata, i, xe, ye, pardata[i].P.Z );
              if ( _mode ) // detail texture
                  detailTexture( ref pardata, i, xe, ye );
              i = i + 1;
          }
          // Texture coordinates at defaultZ edges are adjusted before the finished strip is handed
          // to setDemTexture.
          updateDemTexture( ref pardata, i );
          setDemTexture( ref pardata, i, true );
      }
      // Once detWnd.Top no longer equals vertexBufferSize, firstRowFound is set, which turns on
      // the yr counting and strip restarts in later calls.
      if ( detWnd.Top != vertexBufferSize ) {
          firstRowFound = true;
      }
      return 0;
  }

        /// <summary>
        /// Calculate grid point.
        /// </summary>
        /// <param name="_col">column</param>
        /// <param name="_row">row</param>
        /// <returns> calculated 3d point</returns>
        protected internal global::SharpDX.Vector3 getGrdP(
          int _col,
          int _row
          )
        {
        // The vertex takes its X from xValue(col), its Y from yValue(row) and its Z from zValue at
        // that grid node.
        var z = new global::SharpDX.Vector3();
        z.X = (float)( xValue( _col ) );
        z.Y = (float)( yValue( _row ) );
        z.Z = zValue( _col, _row );
            global::SharpDX.Vector3 result = z;
            return result;
        }

		#endregion

	}
}
