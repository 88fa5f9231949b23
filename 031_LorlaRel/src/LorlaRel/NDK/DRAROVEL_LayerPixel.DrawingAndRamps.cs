/*
 * Manages the pixel/grid layer's lifetime, draws it into the viewer, turns grid values into
 * colors, builds altitude color ramps and reads grid lines. The constructor and ReOpen reset the
 * same shared drawing state: Z thresholds, the band map, lookup tables and the bitmap format.
 * ReOpen then calls Open again. DrawEx clips the request to FProjectedExtent and reuses
 * RendererCache when its size, extent and Params.Serial still match. Otherwise it fills an ARGB
 * buffer through getBitmapPixels and passes it to the renderer. RecalcProjectedExtent sets the
 * FProjectedExtent, scale and cell size that DrawEx relies on, and skips the work when the viewer
 * CS, layer CS, rotation and base extent are unchanged. GenerateRamp and GenerateRampEx write zone
 * strings into a temporary params section, then assign or append them to the target.
 */
using System;
using Internal;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace LorlaRel.NDK
{
    using static LorlaRel.NDK.__Global;
    /// <summary>
    /// Implementation of Pixel layer.
    /// </summary>
    public partial class DRAROVEL_LayerPixel : DRAROVEL_Layer
    {
        #region Overrides

            /// <summary>
            /// Releases the layer's resources. RevertAll runs first, before any stream or helper
            /// object is freed.
            /// </summary>
            protected internal override void
                doDestroy ()
            {
                RevertAll();

                // The temporary stream is freed before DeleteFile runs, so the file is not deleted
                // while this object still holds a stream on it.
                freeObjectRef( ref tempFileStream );
                if ( FileExists( tempFileName ) )
                    DeleteFile( tempFileName ) ;

                freeObjectRef( ref FCuttingPolygon );
                freeObjectRef( ref bandsDefinition );
                freeObjectRef( ref fileStream );
                freeObjectRef( ref FCapabilities );
                freeObjectRef( ref RendererCache );
                // The base class is destroyed only after every pixel-specific resource above has
                // been released.
                base.doDestroy();
            }

        #endregion Overrides

        #region public
            /// <summary>
            /// Allocates the fixed-size tables the pixel pipeline indexes into. The histogram,
            /// correction, transparency and palette arrays have 256 entries each. The per-band
            /// arrays (bitsPerBand, bandsMap, the skip arrays, bytesPerBand) have 20 entries, so at
            /// most 20 bands can be described.
            /// </summary>
            public DRAROVEL_LayerPixel(
                )
            {
                testMask = new byte[ 8 ];
                bitsPerBand = new uint[ 20 ];
                paletteCpy = new DRAROVEL_Color[ 256 ];
                hisRed = new int[ 256 ];
                hisGreen = new int[ 256 ];
                hisBlue = new int[ 256 ];
                hisGray = new int[ 256 ];
                corRGB = new int[ 256 ];
                corFullRGB = new int[ 256 ];
                isCorFullRGBred = new long[ 256 ];
                isCorFullRGBgreen = new long[ 256 ];
                isCorFullRGBblue = new long[ 256 ];
                bandsMap = new int[ 20 ];
                bitsSkipLeft = new uint[ 20 ];
                bitsSkipRight = new uint[ 20 ];
                bytesPerBand = new uint[ 20 ];
                redTransp = new long[ 256 ];
                greenTransp = new long[ 256 ];
                blueTransp = new long[ 256 ];
                FPathTAB = "";

                ParamsList.SetUp( new DRAROVEL_ParamsSectionPixel() );

                FPagesCount = 0;
                FCurrentPage = 0;

                // The threshold range starts at roughly the full float range, so nothing is
                // clipped by default. The Z range starts inverted, with FMaxZ at the lowest value
                // and FMinZ at the highest, so any real value seen is above FMaxZ and below FMinZ.
                FMinThresholdZ = -3.4e+38f;
                FMaxThresholdZ = 3.4e+38f;
                FMaxZ = -3.4e+38f;
                FMinZ = 3.4e+38f;
                GridBandAtMinMax = -1;
                extZoom = 1.0;

                baseRotation = false;
                importMode = false;
                forViewer = true;
                scaleXFactor = 1;
                scaleYFactor = 1;

                modifiedMinHeight = false;
                modifiedMaxHeight = false;

                isBuilt = false;

                WritableLayers = null;
                ReadLayers = null;

                fromBand = 0;
                bandMask = 0;

                lockUsingNo = 0;
                readableNo = 0;

                asWritable = false;

                isBGR = false;

                // Sets the first four bands to an identity mapping (band n reads source n). The
                // other 16 entries keep their zero default from allocation.
                bandsMap[0] = 0;
                bandsMap[1] = 1;
                bandsMap[2] = 2;
                bandsMap[3] = 3;

                // The internal transparent color is opaque black with alpha 255. MapColorValue
                // treats an alpha of 0 here as a reason to enable transparency, so this default
                // does not enable it on its own.
                internalTransparentColor = DRAROVEL_Color.FromARGB( 255, 0, 0, 0 );
                // The no-data value comes from the grid settings in Params. GetColorRamp compares
                // every value against it, along with the fixed -99999.
                FNoDataValue = (float)Params.Pixel.GridNoValue;
                FShadowAngle = 90.0;
                FForcedBandsDefinition = "";

                // Array.Resize on a null array creates a new 256-entry array. When ReOpen runs the
                // same code, the arrays already have 256 entries, so Resize leaves them and their
                // contents as they are.
                var size = 256;
                Array.Resize(ref mapRGB, size);
                Array.Resize(ref mapGray2RGB, size);
                Array.Resize(ref bitPalette, size);

                FBitmapFormat = DRAROVEL_BitmapFormat.ARGB;
                FBitmapLinesOrder = DRAROVEL_BitmapLinesOrder.Down;

                // Capabilities start with a single entry: uncompressed ARGB with no sub-format.
                FCapabilities = new TList<DRAROVEL_LayerPixelSubFormat>();
                FCapabilities.Add( new DRAROVEL_LayerPixelSubFormat(
                                            DRAROVEL_PixelFormat.ARGB,
                                            false,
                                            DRAROVEL_PixelSubFormat.None,
                                            DRAROVEL_CompressionType.None,
                                            0
                                         )
                                    );

                FIsTiled = false;
                FSubFormat = DefaultSubFormat;
                FAntialias = false;
                // The no-data color is ARGB 0, which is fully transparent.
                FNoDataColor = DRAROVEL_Color.FromARGB( 0u );
                FAntialiasFilter = DRAROVEL_ScalingFilter.Linear;

                bandsDefinition = new DRAROVEL_PixelBandsDefinition();

                // This tolerance decides whether two heights count as equal in GetColorRamp, and
                // whether ranges and intervals are large enough in GenerateRamp and
                // GenerateRampEx.
                HeightEpsilon = 0.0000001f;

                FInterpretation = DRAROVEL_LayerPixelInterpretation.Default;
            } // DRAROVEL_LayerPixel

            /// <inheritdoc/>
            public override void ReOpen()
            {
                // Returns the layer to its just-constructed state and opens it again. It repeats
                // the constructor's resets and also clears the extent, bitmap size, cell sizes and
                // transparency flags. It does not reallocate the lookup arrays, capabilities or
                // band definition.
                RevertAll();

                // Resetting the parameter serial matters because DrawEx compares
                // RendererCache.Serial with Params.Serial to decide whether a cached bitmap can be
                // reused.
                ParamsList.ResetSerial();

                FIsPrepared = false;

                FPathTAB     = "";
                FPagesCount  = 0;
                FCurrentPage = 0;

                FMinThresholdZ = -3.4e+38f;
                FMaxThresholdZ = 3.4e+38f;
                FMaxZ = -3.4e+38f;
                FMinZ = 3.4e+38f;
                GridBandAtMinMax = -1;
                extZoom = 1.0;

                baseRotation = false;
                importMode   = false;
                forViewer    = true;
                scaleXFactor = 1;
                scaleYFactor = 1;

                modifiedMinHeight = false;
                modifiedMaxHeight = false;

                isBuilt= false;

                fromBand = 0;
                bandMask = 0;

                lockUsingNo = 0;
                readableNo = 0;

                asWritable = false;

                isBGR = false;

                bandsMap[0] = 0;
                bandsMap[1] = 1;
                bandsMap[2] = 2;
                bandsMap[3] = 3;

                // A zero extent makes RecalcProjectedExtent stop early (XMax <= XMin) until Open
                // supplies a real extent.
                FExtent = GisExtent(0,0,0,0);
                FProjectedExtent = FExtent;
                FBitWidth  = 0;
                FBitHeight = 0;

                baseCellWidth = 0;
                baseCellHeight = 0;

                alphaAssociated = false;
                isPartialTransparent = false;
                defaultPartialTransparent = false;

                FNoDataValue = (float)Params.Pixel.GridNoValue;
                FShadowAngle = 90.0;
                FForcedBandsDefinition = "";

                var size = 256;
                Array.Resize(ref mapRGB, size);
                Array.Resize(ref mapGray2RGB, size);
                Array.Resize(ref bitPalette, size);

                FBitmapFormat = DRAROVEL_BitmapFormat.ARGB;
                FBitmapLinesOrder = DRAROVEL_BitmapLinesOrder.Down;

                FIsTiled = false;
                FSubFormat = DefaultSubFormat;
                FAntialias = false;
                FNoDataColor = DRAROVEL_Color.FromARGB( 0u );
                FAntialiasFilter = DRAROVEL_ScalingFilter.Linear;

                HeightEpsilon = 0.0000001f;

                Interpretation = DRAROVEL_LayerPixelInterpretation.Default;

                // FIsOpened is cleared and the old fileStream freed before Open, so Open runs
                // against a closed state and has no stream left over from the previous opening.
                FIsOpened = false;

                freeObjectRef(ref fileStream);

                Open();
            }

            /// <summary>
            ///   Assigned parent shared cache.
            /// </summary>
            /// <param name="_parent">
            ///   parent layer
            /// </param>
            public void AssignedParentLayerInternal(
               DRAROVEL_LayerPixel _parent
            )
            {
                // Shares the parent's WritableLayers reference as AltLayers; the reference itself
                // is shared, not a copy of the list.
                AltLayers = _parent.WritableLayers;
            }

            /// <summary>
            /// Apply antialias settings
            /// </summary>
            /// <param name="_antialias">
            ///   If true Antialias filter is on
            /// </param>
            public void ApplyAntialiasSettings(
                bool _antialias
            )
            {
                // Changes only the on/off switch and keeps the filter already in FAntialiasFilter.
                ApplyAntialiasSettings(
                     _antialias,
                     FAntialiasFilter
                 );
            }

            /// <summary>
            /// Apply antialias settings
            /// </summary>
            /// <param name="_antialias">
            ///   If true AntiAlias filter is on.
            /// </param>
            /// <param name="_antialiasFilter">
            ///   Antialias filter to be used.
            /// </param>
            public void ApplyAntialiasSettings(
                bool _antialias, DRAROVEL_ScalingFilter _antialiasFilter
            )
            {
                // The flag goes through fset_Antialias, while the filter is stored directly in the
                // field.
                fset_Antialias(_antialias);
                FAntialiasFilter = _antialiasFilter;
            }

            /// <inheritdoc/>
            public override bool DrawEx(
                DRAROVEL_Extent _extent
            )
            {
                int[] bitmapData = null;
                DRAROVEL_Extent useExtent, curExtent;
                Object bitmap;
                int curWidth, curHeight, extX, extY, extRX, extBY;
                bool pixFlag;
                int pos;
                long startTime;
                bool isAllempty;
                bool base_result;
                bool isWholeWorld;

                // Nothing is drawn unless the base class accepts the draw; its result is also what
                // this method returns on every path.
                base_result = base.DrawEx(_extent);
                if (!base_result)
                  return base_result;

                // check layer visibility
                prepareParamsCache("");
                var len = paramsCache.Count;
                if (len <= 0)
                    return base_result;

                var bLayerVisible = false;
                for (var i = len - 1; i >= 0; i--)
                {
                    optimizeParamsCache(i, false);
                    // LorlaRel: have to recalc parameter list
                    bLayerVisible = (bLayerVisible) ||
                                    ((paramsCache[i] as DRAROVEL_ParamsSectionPixel).Visible);
                    if (bLayerVisible)
                        break;
                }
                if (!bLayerVisible)
                    return base_result;

                // The start time puts a 30,000 ms limit on the pixel-fetch loop below.
                startTime = (long)GetTickCount();
                pixFlag = false;

                // useExtent is the part of the requested extent that the layer's projected extent
                // actually covers.
                useExtent = GisCommonExtent(_extent, FProjectedExtent);

                curExtent = Viewer.Ref.VisibleExtent;
                // When the viewer is restricted to the whole world, only the right and bottom
                // edges are clamped to the visible extent. The left and top edges keep the
                // intersection.
                isWholeWorld = GisIsWholeWorld(Viewer.Ref.RestrictedExtent);
                if (isWholeWorld)
                {
                    if (curExtent.XMax < FProjectedExtent.XMax)
                        useExtent.XMax = curExtent.XMax;

                    if (curExtent.YMin > FProjectedExtent.YMin)
                        useExtent.YMin = curExtent.YMin;
                }

                // Map units are turned into screen pixels measured from the visible extent's
                // top-left corner. Y is measured down from YMax. For example, with curExtent XMin
                // 0 and YMax 100, zoom 2, and useExtent (10,20)-(50,80): extX 20, extY 40, extRX
                // 100, extBY 160, giving an 80x120 bitmap.
                extX = (int)RoundS((useExtent.XMin - curExtent.XMin) * Viewer.Ref.Zoom );
                extY = (int)RoundS((curExtent.YMax - useExtent.YMax) * Viewer.Ref.Zoom );
                extRX = (int)RoundS((useExtent.XMax - curExtent.XMin) * Viewer.Ref.Zoom );
                extBY = (int)RoundS((curExtent.YMax - useExtent.YMin) * Viewer.Ref.Zoom );
                var dstArea = Rect( extX, extY, extRX, extBY );

                curWidth = extRX - extX;
                curHeight = extBY - extY;

                var areTheSame = false;
                // A cache is kept only for the topmost layer. It is reused when its pixel size
                // matches exactly and each extent edge is within one pixel's map size of the
                // current one. That size is taken along the longer side: for an 80x120 bitmap over
                // a height of 60 units, the tolerance is 0.5. The Params serial must also match.
                if (IsTopmost && RendererCache is not null)
                {
                    if (RendererCache.Size.X == curWidth && RendererCache.Size.Y == curHeight)
                    {
                        double err;
                        if (curWidth > curHeight)
                            err = (useExtent.XMax - useExtent.XMin) / curWidth;
                        else
                            err = (useExtent.YMax - useExtent.YMin) / curHeight;

                        var cacheExtent = RendererCache.Extent;
                        if (Abs(cacheExtent.XMin - useExtent.XMin) < err &&
                            Abs(RendererCache.Extent.YMin - useExtent.YMin) < err &&
                            Abs(RendererCache.Extent.XMax - useExtent.XMax) < err &&
                            Abs(RendererCache.Extent.YMax - useExtent.YMax) < err &&
                            (RendererCache.Serial == Params.Serial))

                            areTheSame = true;
                    }
                }
                // A cache that does not match is dropped. This also drops the cache whenever the
                // layer is not topmost, because areTheSame stays false then.
                if (!areTheSame)
                {
                    freeObjectRef(ref RendererCache);
                }

                // On a cache hit the stored bitmap is copied into dstArea, and no pixels are
                // fetched or processed.
                if (RendererCache is not null)
                {
                    bitmap = (Renderer as DRAROVEL_RendererAbstract).RenderBitmapBegin();
                    (Renderer as DRAROVEL_RendererAbstract).RenderBitmapCache(bitmap, RendererCache, dstArea);
                    (Renderer as DRAROVEL_RendererAbstract).RenderBitmapEnd(bitmap);

                    return base_result;
                }

                // The buffer holds one int per screen pixel, row by row, width times height. A
                // newly created array starts at all zeros.
                pos = curWidth * curHeight;
                Array.Resize(ref bitmapData, pos);

                // Parameters must be set up before the buffer is cleared to its transparent state,
                // and both must happen before getBitmapPixels writes into it.
                setupParams() ;
                setBmpTransparent( bitmapData ) ;

                Alive();

                // Pixels are fetched only when the visible extent's lower-left corner lies below
                // and left of the layer's upper-right corner. If not, the cleared buffer is still
                // rendered in non-progressive mode.
                if ((curExtent.XMin < FProjectedExtent.XMax)
                    && (curExtent.YMin < FProjectedExtent.YMax))
                {
                    // Repeats until getBitmapPixels reports it is complete, 30 seconds have
                    // passed, or the viewer's HourglassShake returns true after an incomplete
                    // pass. In non-progressive mode, continue skips the drawing steps, so the
                    // buffer is rendered only once after the loop.
                    while (!pixFlag)
                    {
                        if (((long)GetTickCount() - startTime) >= 30000)
                            break;

                        pixFlag = getBitmapPixels(useExtent, bitmapData, curWidth, curHeight);
                        if (!pixFlag && (Viewer is not null) && Viewer.Ref.HourglassShake())
                            break;

                        if (!Progressive)
                            continue;

                        // In progressive mode each partial pass is drawn, unless every pixel is
                        // still 0. That avoids drawing an empty bitmap over the view.
                        isAllempty = true;
                        pos = curWidth * curHeight - 1;
                        for (var k = 0; k <= pos; k++)
                        {
                            if (bitmapData[k] != 0)
                            {
                                isAllempty = false;
                                break;
                            }
                        }
                        if (isAllempty)
                            continue;

                        // Contrast enhancement works in place on the buffer just before each
                        // hand-off to the renderer.
                        if (FIsContrastEnhanced)
                            enhanceContrast(bitmapData, curWidth, curHeight);

                        bitmap = (Renderer as DRAROVEL_RendererAbstract).RenderBitmapBegin();
                        (Renderer as DRAROVEL_RendererAbstract).RenderBitmap(bitmap, bitmapData, Point(curWidth, curHeight), dstArea, FBitmapFormat, FBitmapLinesOrder);
                        (Renderer as DRAROVEL_RendererAbstract).RenderBitmapEnd(bitmap);

                        // After a partial pass has been drawn, the viewer can still cancel before
                        // the next fetch.
                        if (!pixFlag && (Viewer is not null) && Viewer.Ref.HourglassShake())
                            break;
                    }
                }

                // Non-progressive mode draws exactly once, even when the loop ended on the time
                // limit or a cancel with the buffer still incomplete.
                if (!Progressive)
                {
                    if (FIsContrastEnhanced)
                        enhanceContrast(bitmapData, curWidth, curHeight);

                    bitmap = (Renderer as DRAROVEL_RendererAbstract).RenderBitmapBegin();
                    (Renderer as DRAROVEL_RendererAbstract).RenderBitmap(bitmap, bitmapData, Point(curWidth, curHeight), dstArea, FBitmapFormat, FBitmapLinesOrder);
                    (Renderer as DRAROVEL_RendererAbstract).RenderBitmapEnd(bitmap);
                }
                // The finished buffer is cached with useExtent and the current Params.Serial.
                // These are the values the reuse check above compares on the next draw.
                if (IsTopmost && !areTheSame)
                {
                    RendererCache = (Renderer as DRAROVEL_RendererAbstract).PrepareBitmapCache(bitmapData, useExtent, Point(curWidth, curHeight), Params.Serial, FBitmapFormat, FBitmapLinesOrder);
                }
                return base_result;
            } // Draw

            /// <inheritdoc/>
            public override void DrawFlash(
            )
            {
            }

            /// <summary>
            /// Get Color for specified value for grid layer.
            /// </summary>
            /// <param name="_val">
            /// grid value
            /// </param>
            /// <returns>
            /// no-data color for the no-data value;
            /// otherwise the color for specified value
            /// </returns>
            public virtual DRAROVEL_Color GetColorRamp(
                float _val
            )
            {
                // The context passes the value and this layer to ApplyShadow, GetAltitudeColor and
                // SetLightness. The result starts as the no-data color.
                ColorRampContext context = new ColorRampContext();
                float val;
                DRAROVEL_Color result;

                context._val = _val;
                context.PixelLayer = this;
                result = colorNoData;

                val = _val;

                //no data value
                if (val == FNoDataValue || val == -99999f)
                  return result;

                // A color ramp takes priority over altitude zones. Either one takes priority over
                // the gray fallback, which is used only when neither is set.
                if (useColorRamp)
                {
                    // The ramp is evaluated over the layer's current FMinZ to FMaxZ range.
                    // Shadowing, when on, is applied on top of the ramp color.
                    result = ColorFromColorRamp(assignedColorRamp, FMinZ,
                                                FMaxZ, val, ref ActiveLockCount);

                    if (isShadow)
                      result = ApplyShadow(ref context, result);

                    return result;
                }
                else
                    if (useAltitudeZones)
                    {
                        result = GetAltitudeColor(ref context, val, ref ActiveLockCount);
                        return result;
                    }
                    else
                        if (!GisIsSameValue(FMaxZ, FMinZ, HeightEpsilon))
                        {
                          result = DRAROVEL_Color.Gray;

                          if (isShadow)
                              result = ApplyShadow(ref context, result);
                          else
                              result = SetLightness(ref context, result, (val - FMinZ) / (FMaxZ - FMinZ) * 4.0 / 5.0 + 0.2);
                      }
                    else
                        if (!GisIsSameValue(FMaxZ, FNoDataValue, HeightEpsilon))
                        {
                            result = DRAROVEL_Color.Gray;

                            if (isShadow)
                                result = ApplyShadow(ref context, result);
                            else
                                result = SetLightness(ref context, result, (val - FMinZ) / 1f * 4.0 / 5.0 + 0.2);
                        }
                    return result;
            }

            /// <summary>
            /// Generate complete color ramp.
            /// </summary>
            /// <param name="_startColor">
            /// start color
            /// </param>
            /// <param name="_middleColor">
            /// middle color; ignored if _useMiddle is false
            /// </param>
            /// <param name="_endColor">
            /// end color;
            /// </param>
            /// <param name="_minValue">
            /// minimum value
            /// </param>
            /// <param name="_midValue">
            /// mid value; ignored if _useMiddle is false
            /// </param>
            /// <param name="_maxValue">
            /// maximum value
            /// </param>
            /// <param name="_useMiddle">
            /// true if use middle color
            /// </param>
            /// <param name="_rampInterval">
            /// area in which the values are interpolated in the actual ramp
            /// </param>
            /// <param name="_legendInterval">
            /// area in which the values are interpolated in the legend
            /// </param>
            /// <param name="_params">
            /// name of parameter to be used; if null Params property will be applied
            /// </param>
            /// <param name="_clearMapZones">
            /// if set to true clear the map zones list
            /// </param>
            /// <param name="_colorSpace">
            ///  Color interpolation mode
            /// </param>
            public void GenerateRamp(
                DRAROVEL_Color _startColor,
                DRAROVEL_Color _middleColor,
                DRAROVEL_Color _endColor,
                double _minValue,
                double _midValue,
                double _maxValue,
                bool _useMiddle,
                double _rampInterval,
                double _legendInterval,
                DRAROVEL_ParamsSectionPixel _params,
                bool _clearMapZones,
                DRAROVEL_ColorInterpolationMode _colorSpace
            )
            {
                // Builds altitude zones between _minValue and _maxValue, either as one segment or
                // as two segments meeting at _midValue. Invalid input throws before any params are
                // changed.
                DRAROVEL_ParamsSectionPixel prms;
                double delt;
                ColorRampBuilder colorRamp = null;

                delt = _maxValue - _minValue;

                if (delt <= HeightEpsilon)
                    throw new EGIS_Exception(_rsrc(GIS_RS_ERR_GRIDWIZARD_MINMAX), "", 0);

                // The middle value must lie strictly inside the range, more than HeightEpsilon
                // from both ends.
                if (_useMiddle && ((_midValue - _minValue <= HeightEpsilon) || (_maxValue - _midValue <= HeightEpsilon)))
                    throw new EGIS_Exception(_rsrc(GIS_RS_ERR_GRIDWIZARD_MIDDLE), "", 0);

                // Each interval may split the range into at most 1000 steps. For example, a range
                // of 0 to 500 with an interval of 0.4 needs 1250 steps and throws. The message
                // argument is delt/1000 (0.5 here), the smallest interval that would be accepted.
                var strEmpty = FloatToStr(delt / 1000);
                if ((_rampInterval <= HeightEpsilon) || (CeilS(delt / _rampInterval) > 1000))
                  throw new EGIS_Exception(_rsrc(GIS_RS_ERR_GRIDWIZARD_RAMPINTERVAL), strEmpty, 0);

               if ((_legendInterval <= HeightEpsilon) || (CeilS(delt / _legendInterval) > 1000))
                  throw new EGIS_Exception(_rsrc(GIS_RS_ERR_GRIDWIZARD_LEGENDINTERVAL), strEmpty, 0);

                // Zones are collected in a temporary section first, so the target is changed only
                // after the builder has produced all of them.
                prms = new DRAROVEL_ParamsSectionPixel();

                colorRamp = new ColorRampBuilder(_colorSpace, _minValue, _maxValue, HeightEpsilon);
                try
                {
                   if (_useMiddle)
                   {
                        colorRamp.AddRamp(_startColor, _middleColor, _minValue, _midValue, true, _rampInterval, _legendInterval);
                        colorRamp.AddRamp(_middleColor, _endColor, _midValue, _maxValue, false, _rampInterval, _legendInterval);
                    }
                   else
                   {
                       colorRamp.AddRamp(_startColor, _endColor, _minValue, _maxValue, false, _rampInterval, _legendInterval);
                   }

                    // All settings besides the zones are copied from Params even when _params is
                    // given. With Assign, _params therefore receives Params' band, no-data, shadow
                    // and antialias values.
                    prms.Pixel.AltitudeMapZones.AddStrings((TStrings)colorRamp.GetZones());
                    prms.FalseZAsText = Params.FalseZAsText;
                    prms.ScaleZ = Params.ScaleZ;
                    prms.NormalizedZ = Params.NormalizedZ;
                    prms.Pixel.GridBand = Params.Pixel.GridBand;
                    prms.Pixel.GridNoValue = Params.Pixel.GridNoValue;
                    prms.Pixel.GridShadow = Params.Pixel.GridShadow;
                    prms.Pixel.Antialias = Params.Pixel.Antialias;
                    prms.Pixel.ShowLegend = true;

                    // Clearing replaces the whole target section. Otherwise only the new zones are
                    // appended, and the target's existing zones and settings stay.
                    if (_clearMapZones)
                    {
                        if (_params is not null)
                            _params.Assign(prms);
                        else
                            Params.Assign(prms);
                    }
                    else
                        if (_params is not null)
                        _params.Pixel.AltitudeMapZones.AddStrings(prms.Pixel.AltitudeMapZones);
                    else
                        Params.Pixel.AltitudeMapZones.AddStrings(prms.Pixel.AltitudeMapZones);
                }
                finally
                {
                    // Both temporaries are freed even when an exception is thrown while the zones
                    // are built or assigned.
                    freeObjectRef(ref colorRamp);
                    freeObjectRef(ref prms);
                }
            }

            /// <summary>
            /// Generate complete color ramp.
            /// </summary>
            /// <param name="_startColor">
            /// start color
            /// </param>
            /// <param name="_middleColor">
            /// middle color; ignored if _useMiddle is false
            /// </param>
            /// <param name="_endColor">
            /// end color;
            /// </param>
            /// <param name="_minValue">
            /// minimum value
            /// </param>
            /// <param name="_midValue">
            /// mid value; ignored if _useMiddle is false
            /// </param>
            /// <param name="_maxValue">
            /// maximum value
            /// </param>
            /// <param name="_useMiddle">
            /// true if use middle color
            /// </param>
            /// <param name="_rampInterval">
            /// area in which the values are interpolated in the actual ramp
            /// </param>
            /// <param name="_legendInterval">
            /// area in which the values are interpolated in the legend
            /// </param>
            /// <param name="_params">
            /// name of parameter to be used; if null Params property will be applied
            /// </param>
            /// <param name="_clearMapZones">
            /// if set to true clear the map zones list
            /// </param>
            public void GenerateRamp(
                DRAROVEL_Color _startColor,
                DRAROVEL_Color _middleColor,
                DRAROVEL_Color _endColor,
                double _minValue,
                double _midValue,
                double _maxValue,
                bool _useMiddle,
                double _rampInterval,
                double _legendInterval,
                DRAROVEL_ParamsSectionPixel _params,
                bool _clearMapZones
            )
            {
                // Uses RGB color interpolation.
                GenerateRamp(_startColor,
                             _middleColor,
                             _endColor,
                             _minValue,
                             _midValue,
                             _maxValue,
                             _useMiddle,
                             _rampInterval,
                             _legendInterval,
                             _params,
                             _clearMapZones,
                             DRAROVEL_ColorInterpolationMode.RGB
                );
            }

            /// <summary>
            /// Builds zones from a color map whose Index values are percentages of the range.
            /// Neighbouring entries with the same color that join up are merged into one zone. The
            /// result always replaces the target section. A range equal to HeightEpsilon is
            /// accepted here, while GenerateRamp rejects it.
            /// </summary>
            public void GenerateRampEx(
                double _minValue,
                double _maxValue,
                DRAROVEL_ColorMap[] _colorMap,
                DRAROVEL_ParamsSectionPixel _params,
                DRAROVEL_ColorInterpolationMode _cInterpMode
            )
            {
                DRAROVEL_ParamsSectionPixel prms;
                double delt;
                ColorRampBuilder colorRamp;

                delt = _maxValue - _minValue;
                if (delt < HeightEpsilon)
                    throw new EGIS_Exception(_rsrc(GIS_RS_ERR_GRIDWIZARD_MINMAX), "", 0);

                prms = new DRAROVEL_ParamsSectionPixel();

                colorRamp = new ColorRampBuilder(_cInterpMode, _minValue, _maxValue, HeightEpsilon);
                try
                {
                    var colorMap = _colorMap;

                    // colorMap[0] is read without a check, so the map must have at least one
                    // entry. The count is held in a ushort.
                    ushort colMap = (ushort)(colorMap != null ? colorMap.Length : 0);
                    bool isLast;
                    int i;
                    DRAROVEL_Color nextRGB, curRGB;
                    double index, nextIndex;

                    curRGB = colorMap[0].RGB;
                    // Percent to value, for example min 100, max 300, Index 25 gives 100 + 200 ×
                    // 25 / 100 = 150. With one entry, the zone starts and ends at that entry's
                    // value.
                    var curIndex = _minValue + delt * colorMap[0].Index / 100.0;
                    double nextIx;
                    if (colMap == 1)
                        nextIx = _minValue + delt * colorMap[0].Index / 100.0;
                    else
                        nextIx = _minValue + delt * colorMap[1].Index / 100.0;
                    string stra;
                    var wskAltMapZ = 0.0;
                    // Each pass looks at entry i. A zone runs from curIndex to nextIx. The last
                    // entry ends at _maxValue, not at a percentage of its own.
                    for (i = 1; i < colMap; i++)
                    {
                        isLast = ( i == colMap - 1 );
                        nextRGB = colorMap[i].RGB;
                        index = _minValue + delt * colorMap[i].Index / 100.0;
                        if (isLast)
                            nextIndex = _maxValue;
                        else
                            nextIndex = _minValue + delt * colorMap[i + 1].Index / 100.0;

                        // An entry with the same color that starts where the current zone ends
                        // only extends that zone's end, and no zone is emitted.
                        if ((nextRGB == curRGB) && GisIsSameValue(index, nextIx, HeightEpsilon))
                        {
                            nextIx = nextIndex;
                        }
                        else
                        {
                            // tmp grows from 0 to 10 across the map. A four-field format is used
                            // once tmp passes the threshold, and the threshold then moves to tmp +
                            // 1. With 21 entries, emitted zones at i = 1, 4, 7 and so on get four
                            // fields, and the others get three.
                            var tmp = (i / (double)(uint)colMap) * 10;

                            if (tmp > wskAltMapZ)
                            {
                                stra = "%s,%s,%s,%s";
                                wskAltMapZ = tmp + 1;
                            }
                            else
                                stra = "%s,%s,%s";

                            colorRamp.AddZone(stra, curIndex, nextIx, curRGB, false);
                            curIndex = index;
                            nextIx = nextIndex;
                            curRGB = nextRGB;
                        }
                    }
                    // The final zone always uses the four-field format and is the only one passed
                    // true.
                    stra = "%s,%s,%s,%s";
                    colorRamp.AddZone(stra, curIndex, nextIx, curRGB, true);

                    prms.Pixel.AltitudeMapZones.AddStrings((TStrings)colorRamp.GetZones());
                    prms.FalseZAsText = Params.FalseZAsText;
                    prms.ScaleZ = Params.ScaleZ;
                    prms.NormalizedZ = Params.NormalizedZ;
                    prms.Pixel.GridBand = Params.Pixel.GridBand;
                    prms.Pixel.GridNoValue = Params.Pixel.GridNoValue;
                    prms.Pixel.GridShadow = Params.Pixel.GridShadow;
                    prms.Pixel.Antialias = Params.Pixel.Antialias;
                    prms.Pixel.ShowLegend = true;

                    // Smooth colors are turned off only for interpolation mode None.
                    if(_cInterpMode == DRAROVEL_ColorInterpolationMode.None)
                        prms.Pixel.GridSmoothColors = false;
                    else
                        prms.Pixel.GridSmoothColors = true;

                    if (_params is not null)
                        _params.Assign(prms);
                    else
                        Params.Assign(prms);
                }
                finally
                {
                    freeObjectRef(ref colorRamp);
                    freeObjectRef(ref prms);
                }
            }

            public void GenerateRampEx(
                double _minValue,
                double _maxValue,
                DRAROVEL_ColorMap[] _colorMap,
                DRAROVEL_ParamsSectionPixel _params
            )
            {
                // Uses RGB color interpolation.
                GenerateRampEx(
                       _minValue,
                       _maxValue,
                       _colorMap,
                       _params,
                       DRAROVEL_ColorInterpolationMode.RGB
                );
            }

            /// <summary>
            /// Map value to Grid layer.
            /// </summary>
            /// <param name="_params">
            /// parameter list
            /// </param>
            /// <param name="_val">
            /// grid value
            /// </param>
            /// <returns>
            /// returns the color for specified value
            /// </returns>
            public virtual DRAROVEL_Color MapGridValue(
                DRAROVEL_ParamsSectionPixel _params,
                float _val
            )
            {
                // The value is turned into a base color by GetColorRamp and then passed through
                // MapColorValue.
                DRAROVEL_Color result = MapColorValue(_params, GetColorRamp(_val));

                return result;
            }

            /// <summary>
            /// Map value to Grid layer.
            /// </summary>
            /// <param name="_params">
            /// parameter list
            /// </param>
            /// <param name="_color">
            /// base color
            /// </param>
            /// <returns>
            /// returns the color for specified value
            /// </returns>
            public virtual DRAROVEL_Color MapColorValue(
                DRAROVEL_ParamsSectionPixel _params,
                DRAROVEL_Color _color
            )
            {
                // The color is returned unchanged. This method's work is to prepare the lookup
                // tables the color pipeline uses, according to which zones and adjustments _params
                // turns on.
                bool adjustColor, useTransparent, useAdjust, useRedMap;
                bool useGreenMap, useBlueMap, useFullRGBMap;
                DRAROVEL_Color result;
                result = _color;

                if(IsGridImage)
                {
                    prepareAltitudeMapTable();
                    prepareColorRamp();
                }

                // Transparency is needed when there are transparent zones or when the internal
                // transparent color has alpha 0. makeGrayMap is a field, so its value stays set
                // after this call.
                useTransparent = ((_params.Pixel.TransparentZones.Count > 0) || (internalTransparentColor.A == 0));
                makeGrayMap = (_params.Pixel.GrayMapZones.Count > 0);
                useRedMap = (_params.Pixel.RedMapZones.Count > 0);
                useGreenMap = (_params.Pixel.GreenMapZones.Count > 0);
                useBlueMap = _params.Pixel.BlueMapZones.Count > 0;
                useFullRGBMap = (_params.Pixel.FullRGBMapZones.Count > 0);
                if (useFullRGBMap)
                    prepFullRGBMapTbl();
                useAdjust = (useRedMap || useGreenMap || useBlueMap || (_params.Pixel.Red != 0) || (_params.Pixel.Blue != 0) || (_params.Pixel.Green != 0) || (_params.Pixel.Brightness != 0) || (_params.Pixel.Contrast != 0));
                adjustColor = (useTransparent || useAdjust || _params.Pixel.Inversion || _params.Pixel.Histogram || _params.Pixel.GrayScale);

                // The histogram is built only once, while isHistogram is still false.
                if (_params.Pixel.Histogram && !isHistogram)
                    makeHistogram();

                // The final correction table is prepared whenever any transparency, channel map,
                // color shift, brightness, contrast, inversion, histogram or grayscale setting is
                // on.
                if (adjustColor)
                    prepFinalCorTable();

                // Transparency tables are prepared only when transparency is used and the incoming
                // color has alpha 0.
                if (useTransparent && (_color.A == 0))
                    prepTransparent();
                return result;
            }

            /// <summary>
            /// Reads grid values to a buffer line by line.
            /// </summary>
            /// <param name="_buffer">
            /// destination buffer
            /// </param>
            /// <param name="_line">
            /// line in the file (up-down)
            /// </param>
            /// <param name="_left">
            /// 0-based index of the first column in the line
            /// </param>
            /// <param name="_count">
            /// number of columns to fetch
            /// </param>
            /// <returns>
            /// Positive value indicates that data was read. If the
            /// value is 0 then the file has no value like no_value or NaN.
            /// </returns>
            public virtual int ReadGridLine(
                ref float[]  _buffer,
                int _line,
                int _left,
                int _count
            )
            {
                // Each invalid request returns 0 without reading. For example, with a width of
                // 100, left 90 and count 10 is read, but left 90 and count 11 returns 0.
                int result;
                Alive();

                if ((_left < 0) || (_count <= 0))
                {
                    result = 0;
                    return result;
                }

                if (_line >= baseCellHeight)
                {
                    result = 0;
                    return result;
                }

                if ((_left + _count) > baseCellWidth)
                {
                    result = 0;
                    return result;
                }

                // The file scale is set to 1:1 so values are read at native resolution, not at a
                // display zoom.
                setFileScale(1.0, 1.0);

                // A band greater than 0 or a native grid image is read through getNativeLine.
                // Everything else goes through the gray-grid reader.
                if ((Params.Pixel.GridBand > 0) || FIsNativeGridImage)
                {
                    result = getNativeLine(_buffer, _line, _left, _count);
                }
                else
                {
                    result = getNativeLineGrayGrid(_buffer, _line, _left, _count);
                }
                return result;
            }

            /// <inheritdoc/>
            public override void RecalcProjectedExtent( )
            {
                // Recomputes FProjectedExtent, the pixel scales and the cell size for the current
                // viewer. It returns early when nothing they depend on has changed since the last
                // run.
                ProjectionContext context = new ProjectionContext();
                ExtentReprojector cs;
                DRAROVEL_Point wP0, wP1, wP2, wP3;
                bool doTransform;

                context.PixelLayer = this;

                // Without a viewer, or with a no-world extent, the extent is used as is. The
                // cached EPSG markers become -1 so that a later call compares against a viewer.
                if (Viewer is null || GisIsNoWorld(FExtent))
                {
                    ProjectedExtent = FExtent;
                    FProjectedExtentViewerEPSG = -1;
                    FProjectedExtentEPSG = -1;

                    resetMustReproject();
                    return;
                }

                // Nothing can be scaled while the bitmap size is unknown. This return comes before
                // resetMustReproject, so the reprojection flag is kept.
                if ((FBitWidth == 0) || (FBitHeight == 0))
                    return;

                resetMustReproject();

                if (FTransform is null)
                    activeTransform = false;
                else if (FTransform.Active)
                    activeTransform = true;
                else
                    activeTransform = false;

                if (Viewer != null)
                {
                    // The CS codes, rotation and base extent match the ones recorded last time,
                    // and no transform is or was active. The previous result still holds, and only
                    // degenerate zero-width extents are filled in from FExtent.
                    if ( ( FProjectedExtentViewerEPSG == Viewer.Ref.CS.EPSG   ) &&
                         ( FProjectedExtentEPSG       == CS.EPSG             ) &&
                         ( FProjectedExtentRotationAngle == Viewer.Ref.RotationAngle ) &&
                         ( GisIsSamePoint( FProjectedExtentRotationPoint, Viewer.Ref.RotationPoint ) ) &&
                         ( !activeTransform ) &&
                         ( !wasTransform ) &&
                         ( GisIsSameExtent( FProjectedExtentBase, FExtent ) )
                       )
                    {
                        if (FProjectedExtent.XMin == FProjectedExtent.XMax)
                            FProjectedExtent = FExtent;

                        if (baseProjectedExtent.XMin == baseProjectedExtent.XMax)
                            baseProjectedExtent = FExtent;
                        return;
                    }
                }

                if (FExtent.XMax <= FExtent.XMin)
                    return;

                // wasTransform records this run's transform state. The next call uses it to detect
                // a transform that has just been switched off.
                wasTransform = activeTransform;

                // Reprojection is needed when the viewer has a non-zero CS that differs from the
                // layer's, or when a transform is active.
                doTransform = ((Viewer is not null) && (Viewer.Ref.CS.EPSG != 0) && (Viewer.Ref.CS.EPSG != CS.EPSG)) || activeTransform;

                context.do_rot = (Viewer is not null) && (Viewer.Ref.RotationAngle != 0);

                if (doTransform || context.do_rot || baseRotation || internalRotation)
                {
                    // With no base cell size yet, the bitmap size is used and the method returns
                    // without recording the memo fields. The next call therefore computes
                    // everything again.
                    if (baseCellWidth == 0 || baseCellHeight == 0)
                    {
                        FCellWidth = FBitWidth;
                        FCellHeight = FBitHeight;
                        baseCellWidth = FBitWidth;
                        baseCellHeight = FBitHeight;
                        return;
                    }

                    cs = new ExtentReprojector(this);
                    try
                    {
                        if (Viewer is not null && forViewer)
                            outCS = Viewer.Ref.CS;

                        // The extent is projected through the reprojector only when the CS, a
                        // transform or a rotation requires it. Viewer rotation alone keeps the
                        // unprojected extent as the base.
                        if (doTransform || baseRotation || internalRotation)
                            baseProjectedExtent = cs.ProjectExtent(FExtent);
                        else
                            baseProjectedExtent = this.FExtent;

                        // The scale is map units per pixel. Y is negative because rows go
                        // downward. For example, an X span of 1000 over 500 pixels gives 2, and a
                        // Y span of 500 over 250 rows gives -2.
                        if (FBitWidth != 0)
                            scaleX = (baseProjectedExtent.XMax - baseProjectedExtent.XMin) / FBitWidth;
                        if (FBitHeight != 0)
                            scaleY = -(baseProjectedExtent.YMax - baseProjectedExtent.YMin) / FBitHeight;

                        if (! context.do_rot)
                        {
                            FProjectedExtent = baseProjectedExtent;
                        if (!GisIsEmptyExtent(FProjectedExtent) && (FBitWidth != 0) && (FBitHeight != 0))
                                UpdateCellSize(ref context);

                        }
                        else
                        {
                            // With viewer rotation, the viewer rotates the projected extent.
                            // Without a CS change, the four projected corners are bounded by their
                            // min and max.
                            if (doTransform)
                                FProjectedExtent = Viewer.Ref.RotatedExtent(baseProjectedExtent);
                            else
                            {
                                wP0 = cs.ProjectPoint(GisPoint(FExtent.XMin, FExtent.YMin));
                                wP1 = cs.ProjectPoint(GisPoint(FExtent.XMin, FExtent.YMax));
                                wP2 = cs.ProjectPoint(GisPoint(FExtent.XMax, FExtent.YMax));
                                wP3 = cs.ProjectPoint(GisPoint(FExtent.XMax, FExtent.YMin));

                                FProjectedExtent.XMin = Min(Min(Min(wP0.X, wP1.X), wP2.X), wP3.X);
                                FProjectedExtent.YMin = Min(Min(Min(wP0.Y, wP1.Y), wP2.Y), wP3.Y);
                                FProjectedExtent.XMax = Max(Max(Max(wP0.X, wP1.X), wP2.X), wP3.X);
                                FProjectedExtent.YMax = Max(Max(Max(wP0.Y, wP1.Y), wP2.Y), wP3.Y);
                            }
                            UpdateCellSize(ref context);
                        }
                    }
                    finally
                    {
                        freeObjectRef(ref cs);
                    }
                }
                else
                {
                    // When no projection or rotation applies, the layer's own extent and base cell
                    // size are used directly.
                    baseProjectedExtent = this.FExtent;
                    FProjectedExtent = FExtent;
                    FCellWidth = baseCellWidth;
                    FCellHeight = baseCellHeight;

                    if (FBitWidth != 0)
                        scaleX = (FExtent.XMax - FExtent.XMin) / FBitWidth;
                    if (FBitHeight != 0)
                        scaleY = -(FExtent.YMax - FExtent.YMin) / FBitHeight;
                }

                // The inputs of this run are recorded for the early-return check at the start of
                // the next call.
                if (Viewer is not null)
                {
                    FProjectedExtentViewerEPSG = Viewer.Ref.CS.EPSG;
                    FProjectedExtentRotationAngle = Viewer.Ref.RotationAngle;
                    FProjectedExtentRotationPoint = Viewer.Ref.RotationPoint;
                }

                FProjectedExtentEPSG = CS.EPSG;
                FProjectedExtentBase = FExtent;
            } // RecalcProjectedExtent

        #endregion public

        #region private

            /// <summary>
            ///   Frees an object and clears the given reference.
            /// </summary>
            /// <param name="_obj">
            ///   reference to be freed
            /// </param>
            private static void freeObjectRef<T>(
                ref T _obj
            )
            {
                // The reference is boxed to object so FreeObject can be called through its
                // ref-object signature. Whatever FreeObject leaves in it is cast back into the
                // caller's variable.
                object obj = _obj;
                FreeObject( ref obj );
                _obj = (T)obj;
            }

        #endregion private

    } // DRAROVEL_LayerPixel
} // namespace LorlaRel.NDK
