/*
 * Keeps the runtime state of a raster layer (bitmap format and size, grid values, no-data
 * handling, height limits, colour correction tables, rotation coefficients) and the helpers that
 * work on it. Points and extents are mapped through an optional base scale-and-skew step and an
 * optional rotation about the extent centre; fset_RotationAngle fills the rotation coefficients
 * that basePointRot, basePointUnRot and fget_Extent then read. The colour passes edit packed ARGB
 * arrays in place through lookup tables indexed by channel value, so those tables must be filled
 * first. The rest reads big-endian doubles, swaps in a rewritten image file, computes the visible
 * draw extent, exposes setters that keep fields and pixel Params in step, and decides whether
 * reprojection, rotation or other transformation is needed.
 */
using System;

namespace LorlaRel.NDK
{

        public partial class DRAROVEL_LayerPixel : DRAROVEL_Layer
        {
            #region runtime protected fields

            /// <summary>
            /// Format of bitmap.
            /// </summary>
            protected internal DRAROVEL_BitmapFormat           FBitmapFormat                     ;

            /// <summary>
            /// Defines order of a lines in the bitmap.
            /// </summary>
            protected internal DRAROVEL_BitmapLinesOrder          FBitmapLinesOrder                 ;

            /// <summary>
            /// Contains information about multilayered capabilities.
            /// </summary>
            protected internal LorlaRel.RTL.TList<DRAROVEL_LayerPixelSubFormat>
                                                    FCapabilities                     ;

            /// <summary>
            /// Has file extension when TAB is.
            /// </summary>
            protected internal String                      FPathTAB                          ;

            /// <summary>
            /// Bitmap width (image width).
            /// </summary>
            protected internal int       FBitWidth                         ;

            /// <summary>
            /// Bitmap height (image height).
            /// </summary>
            protected internal int       FBitHeight                        ;

            /// <summary>
            /// Cell width.
            /// </summary>
            protected internal int       FCellWidth                        ;

            /// <summary>
            /// Cell height.
            /// </summary>
            protected internal int       FCellHeight                       ;

            /// <summary>
            /// Number of image bands (channels).
            /// </summary>
            protected internal int       FBandsCount                       ;

            /// <summary>
            /// Image rotation angle.
            /// </summary>
            protected internal double    FRotationAngle                    ;

            /// <summary>
            /// Grid band index for the pixel mode.
            /// </summary>
            protected internal int       FGridBand                         ;

            /// <summary>
            /// Grid image. Contains real values of the pixels.
            /// </summary>
            protected internal float[][] oGrid                             ;

            /// <summary>
            /// No data value.
            /// </summary>
            protected internal float     FNoDataValue                      ;

            /// <summary>
            /// Contains indexes inside a DRAROVEL_Color object for the pixels.
            /// </summary>
            protected internal int[]     oBitmap                           ;

            /// <summary>
            /// Additional polygon for texture cutting.
            /// </summary>
            protected internal DRAROVEL_ShapePolygon FCuttingPolygon;

            /// <summary>
            /// Lowest limit for the grid view mode.
            /// </summary>
            protected internal float     FMinZ                             ;

            /// <summary>
            /// Highest limit for the grid view mode.
            /// </summary>
            protected internal float     FMaxZ                             ;

            /// <summary>
            /// Lowest limit for the grid view mode for visualisation.
            /// </summary>
            protected internal float     FMinThresholdZ                    ;

            /// <summary>
            /// Highest limit for the grid view mode for visualisation.

            /// </summary>
            protected internal float     FMaxThresholdZ                    ;

            /// <summary>
            /// Mode of the interpretation of image (pixel or grid)
            /// </summary>
            protected internal DRAROVEL_LayerPixelInterpretation
                                       FInterpretation                   ;

            /// <summary>
            /// Contrast enhanced.
            /// </summary>
            protected internal bool      FIsContrastEnhanced               ;

            /// <summary>
            /// Pipeline way of getting map image (true - the pipeline).
            /// </summary>
            protected internal bool      FProgressive                      ;

            /// <summary>
            /// Number of subimages for multipage image.
            /// </summary>
            protected internal int       FPagesCount                       ;

            /// <summary>
            /// Flag for grid input image.
            /// </summary>
            protected internal bool            FIsGridImage                      ;

            /// <summary>
            /// Color for no data image.
            /// </summary>
            protected internal DRAROVEL_Color FNoDataColor;

            /// <summary>
            /// Antialias bitmap.
            /// </summary>
            protected internal bool      FAntialias;

            /// <summary>
            /// Antialias scaling filter.
            /// </summary>
            protected internal DRAROVEL_ScalingFilter FAntialiasFilter;

            /// <summary>
            /// Page of the image at the moment.
            /// </summary>
            protected internal int      FCurrentPage;

            /// <summary>
            /// True if grid mode. Read from image header.
            /// </summary>
            protected internal bool            FIsNativeGridImage;
            #endregion runtime protected fields

            #region internal runtime fields
          
            internal DRAROVEL_RendererAbstractCache RendererCache;

            internal float HeightEpsilon;

            internal bool GridSmoothColors;

            internal int ActiveLockCount;

            /// <summary>
            /// Pool searched by findProperPixelLock when a writable match is requested; a null list
            /// makes the search return -1 at once.
            /// </summary>
            internal LorlaRel.RTL.TObjectList<DRAROVEL_LayerPixel>
                         WritableLayers;

            /// <summary>
            /// Pool searched by findProperPixelLock for read-only requests; null gives -1 just like
            /// the writable pool.
            /// </summary>
            internal LorlaRel.RTL.TObjectList<DRAROVEL_LayerPixel>
                           ReadLayers;

            internal LorlaRel.RTL.TObjectList<DRAROVEL_LayerPixel>
                     AltLayers;

            protected internal bool      isBuilt;
            
            protected internal float[][]  oBand;

            protected internal String   tempFileName;
            /// <summary>
            /// Stream for temporary file.
            /// </summary>
            protected internal DRAROVEL_FileStream  tempFileStream;

            protected internal object      oLayer;

            protected internal DRAROVEL_PixelBandsDefinition
                            bandsDefinition        ;

            /// <summary>
            /// Flag is true if any type of map may need.
            /// </summary>
            protected internal bool      makeGrayMap       ;

            /// <summary>
            /// Flag is true if image as a BDG ( Blue-Green-Red) format.
            /// </summary>
            protected internal bool      isBGR             ;

            /// <summary>
            /// Flag is true if image in planar1 format.
            /// </summary>
            protected internal bool      isPlanar1         ;

            /// <summary>
            /// If true RGB images will be read as grid GRayScal
            /// </summary>
            protected internal bool      rgbAsGrid         ;
            protected internal bool      swapBW            ;
            /// <summary>
            /// When set, prepFinalCorTable ends by building the colour map table through
            /// prepColorMapTbl.
            /// </summary>
            protected internal bool      makeRGBMap        ;
            protected internal bool      makeColorsByVals  ;

            /// <summary>
            /// Flag is true if need to build of red, green, blue maps.
            /// </summary>
            protected internal bool      makeRedMap        ;
            protected internal bool      makeGreenMap      ;
            protected internal bool      makeBlueMap       ;

            protected internal bool      isHistogram       ;
            /// <summary>
            /// When already true, prepFinalCorTable skips makeHistogram and goes straight to
            /// histEqPav on the existing histogram.
            /// </summary>
            protected internal bool      isBasicHistogram  ;
            protected internal bool      isInverted        ;

            protected internal DRAROVEL_Point   FPixelSize     ;

            protected internal System.Drawing.Rectangle tileRect;
            protected internal bool      FIsTiled           ;
            protected internal byte[]    testMask;

            /// <summary>
            /// Bitmap scale.
            /// </summary>
            protected internal double    scaleX                                ;
            protected internal double    scaleY                                ;

            /// <summary>
            /// Number of bits per pixel.
            /// </summary>
            protected internal int bitsPerPixel                ;

            /// <summary>
            /// true if alpha component pre applied to R/G/B.
            /// </summary>
            protected internal bool      alphaAssociated           ;

            /// <summary>
            /// true if big endian format used (binary)
            /// </summary>
            protected internal bool      bigEndian                 ;

            /// <summary>
            /// Coefficient that basePointRot multiplies by (X - cntrRotX) and adds to the new Y;
            /// basePointUnRot uses it to undo that term.
            /// </summary>
            protected internal double yRotDivSc;

            /// <summary>
            /// Coefficient that basePointRot multiplies by (Y - cntrRotY) and adds to the new X.
            /// </summary>
            protected internal double xRotDivSc;

            /// <summary>
            /// Centre X that basePointRot subtracts before applying yRotDivSc.
            /// </summary>
            protected internal double cntrRotX;

            /// <summary>
            /// Constant offset added to X in the forward base step and subtracted first in the
            /// inverse one.
            /// </summary>
            protected internal double cntrRotFactX;

            /// <summary>
            /// Centre Y that basePointRot subtracts before applying xRotDivSc.
            /// </summary>
            protected internal double cntrRotY;

            /// <summary>
            /// Constant offset added to Y in the forward base step and subtracted first in the
            /// inverse one.
            /// </summary>
            protected internal double cntrRotFactY;

            /// <summary>
            /// A zero here turns the base step off in both directions even when baseRotation is
            /// set; when it is nonzero, basePointUnRot divides the recovered X by it.
            /// </summary>
            protected internal double ScaleXCorrection;

            /// <summary>
            /// Divisor for the recovered Y in basePointUnRot's base step.
            /// </summary>
            protected internal double ScaleYCorrection;

            protected internal double one_yRotDivScxRotDivSc;

            /// <summary>
            /// Integer multiplier on X in the forward base step; the inverse applies it to an X
            /// that has been shifted back by cntrRotFactX.
            /// </summary>
            protected internal int scaleXFactor;

            protected internal int scaleYFactor;

            /// <summary>
            /// Centre of the internal rotation, set by fset_RotationAngle to the middle of FExtent
            /// when the angle becomes nonzero.
            /// </summary>
            protected internal DRAROVEL_Point rotationPoint;

            /// <summary>
            /// Sine of the negated rotation angle, used by basePointRot; it is paired with
            /// rotateCos.
            /// </summary>
            protected internal double rotateSin;

            protected internal double rotateCos;

            /// <summary>
            /// Sine of the positive rotation angle, used by basePointUnRot so that it reverses
            /// basePointRot.
            /// </summary>
            protected internal double unrotateSin;

            protected internal double unrotateCos;

            /// <summary>
            /// Turns on the base scale-and-skew step in both point mappers (only together with a
            /// nonzero ScaleXCorrection), makes fget_Extent return a rotated bounding box and makes
            /// transformNeed answer true.
            /// </summary>
            protected internal bool      baseRotation;

            /// <summary>
            /// Set by fset_RotationAngle exactly when the angle is nonzero; it enables the rotation
            /// step and counts toward transformNeed.
            /// </summary>
            protected internal bool      internalRotation;
            

            /// <summary>
            /// In transformNeed and projectionNeed, when this is false and outCS is set, the
            /// comparison with outCS is returned and the viewer is never consulted.
            /// </summary>
            protected internal bool      forViewer;

            /// <summary>
            /// Target system compared by EPSG code with the layer CS in transformNeed and
            /// projectionNeed.
            /// </summary>
            protected internal DRAROVEL_CSCoordinateSystem
                                       outCS                                 ;

            protected internal float     wordDivider                       ;
            protected internal int       wordShift                         ;
            protected internal uint[]    bitsPerBand                           ;  //   nBands
            
            protected internal int       wordMultiply                      ;
            protected internal int       realBitCount                      ;
            protected internal int       realLineWidth                     ;
            protected internal int       intLineWidth                      ;
            protected internal int       baseCellWidth                     ;
            protected internal int       baseCellHeight                    ;
            protected internal int       scaledWidth                       ;
            protected internal int       scaledHeight                      ;

            protected internal System.Drawing.Rectangle workDestRect;
            protected internal System.Drawing.Rectangle workSrcRect;

            protected internal double    extZoom;
            protected internal double    extZoomX;
            protected internal double    extZoomY;

            protected internal bool       is48BitsPerPixel                  ;
            protected internal uint     colorsNo                          ;

            protected internal float[][] srcGrid                           ;
            protected internal float[][] dstGrid                           ;

            /// <summary>
            /// Source stream for readDoubleLE and readDoubleBE; replaceWorkingFiles frees it before
            /// renaming files on disk.
            /// </summary>
            protected internal LorlaRel.RTL.DRAROVEL_BaseStream fileStream;

            protected internal DRAROVEL_Color[] bitPalette                     ;
            protected internal DRAROVEL_Color[] paletteCpy                     ;

            protected internal int[]     hisRed                            ;
            protected internal int[]     hisGreen                          ;
            protected internal int[]     hisBlue                           ;
            protected internal int[]     hisGray                           ;
            protected internal int[]     corRGB                            ;
            /// <summary>
            /// Lookup indexed by channel value 0..255 in simpleRGBCorrection; each entry holds the
            /// corrected red, green and blue at their packed byte positions, and only the byte of
            /// the channel being replaced is kept.
            /// </summary>
            protected internal int[]     mapRGB                            ;
            /// <summary>
            /// Same packed layout as mapRGB, but fullRGBCorrection reads it only for pixels that
            /// its isCorFullRGB masks select.
            /// </summary>
            protected internal int[]     corFullRGB                        ;       
            /// <summary>
            /// Bit masks indexed by red value; a pixel is corrected only when the AND of its red,
            /// green and blue masks is nonzero, so at least one bit must be shared by all three
            /// entries.
            /// </summary>
            protected internal long[]    isCorFullRGBred                   ;
            protected internal long[]    isCorFullRGBgreen                 ;
            protected internal long[]    isCorFullRGBblue                  ;
            protected internal int[]     mapGray2RGB                       ;
            protected internal DRAROVEL_Extent baseProjectedExtent             ;

            protected internal bool      wasTransform                      ;
            protected internal bool      makeFullRGBMap                    ;

            protected internal bool      isFromNet                           ;

            protected internal bool      makeSomeCorrection           ;
            /// <summary>
            /// Forces transformNeed to answer true whenever it reaches its final combination step.
            /// </summary>
            protected internal bool      activeTransform           ;
            protected internal DRAROVEL_Color
                                     colorNoData                    ;
            protected internal int[]
                                     bandsMap                       ;

            protected internal bool      unusedAlpha                   ;
            protected internal bool      unusedRed                     ;
            protected internal bool      unusedGreen                   ;
            protected internal bool      unusedBlue                    ;

            /// <summary>
            /// Flag is true if create object as a memory resident.
            /// </summary>
            protected internal bool memoryResident                     ;

            /// <summary>
            /// Set by fset_MinHeight only when the stored minimum actually changes.
            /// </summary>
            protected internal bool      modifiedMinHeight                 ;
            /// <summary>
            /// Set by fset_MaxHeight only when the stored maximum actually changes.
            /// </summary>
            protected internal bool      modifiedMaxHeight                 ;

            protected internal bool       isPartialTransparent              ;
            protected internal bool       isColorNoDataGDAL                 ;
            protected internal bool       defaultPartialTransparent         ;

            protected internal DRAROVEL_Color
                                       internalTransparentColor          ;

            protected internal byte[]    alphaBuffer                       ;
            protected internal byte[]    workAlpha                         ;
            protected internal byte[]    lineAlphaBuffer                   ;

            /// <summary>
            /// Per-pixel ground size computed by gridToARGBTable when isShadow is set, from the
            /// extent width divided by the output width.
            /// </summary>
            protected internal double    sizeShadow;
            /// <summary>
            /// Reset to NaN at the start of each grid row in gridToARGBTable, so no value carries
            /// over from the row above.
            /// </summary>
            protected internal double    prevShadowValue;
            protected internal double    prevShadowDelta;
            
            protected internal bool      isShadow;

            protected internal bool      useAltitudeZones;
            protected internal DRAROVEL_AltitudeZone[]
                                       altitudeZones;

            protected internal bool            useColorRamp                      ;
            protected internal DRAROVEL_ColorMap[] assignedColorRamp                 ;                  
            /// <summary>
            /// Together with the GrayScale parameter, decides whether prepFinalCorTable builds the
            /// full gray table and the gray map table.
            /// </summary>
            protected internal bool            isGrayScaleImage                  ;                

            protected internal int GridBandAtMinMax;
            protected internal bool      makeTransparent                   ;
            protected internal uint[] bitsSkipLeft;
            protected internal uint[] bitsSkipRight;
            protected internal uint[] bytesPerBand                           ;
            /// <summary>
            /// Band a cached layer was made from; findProperPixelLock requires it to equal both the
            /// requested band and this layer's own fromBand.
            /// </summary>
            protected internal int       fromBand                     ;
            protected internal bool      asWritable                        ;
            protected internal int       lockUsingNo                       ;
            protected internal int       readableNo                        ;
            protected internal int       bandMask                          ;
            protected internal bool      isBitsString                      ;
            protected internal int       bytesPerPixel                     ;
            protected internal bool      importMode                        ;
    
            /// <summary>
            /// Bit masks indexed by red value 0..255; addTransparency clears a pixel's alpha only
            /// when the AND of its red, green and blue masks is nonzero.
            /// </summary>
            protected internal long[]    redTransp                         ;
            protected internal long[]    greenTransp                       ;
            protected internal long[]    blueTransp                        ;
          
            /// <summary>
            /// Grid bitmap.
            /// </summary>
            protected internal float[][]  gridCol                           ;     
           
            protected internal DRAROVEL_GridOperation FGridOperation;
            protected internal DRAROVEL_PixelOperation FPixelOperation;
            protected internal double FShadowAngle;
            
            protected internal DRAROVEL_LayerPixelSubFormat FSubFormat;
            protected internal String  FForcedBandsDefinition;

            #endregion internal runtime fields

            #region read/write Bytes functions

            /// <summary>
            /// Reads one double through the stream's ReadDouble into a local that starts at zero
            /// and returns it; unlike readDoubleBE, the bytes are not reordered.
            /// </summary>
            protected internal double readDoubleLE()
            {
                double g = 0;
                fileStream.ReadDouble(ref g);
                return g;
            }
            /// <summary>
            /// Reads eight bytes and reverses them before decoding. j = (8 - 1) / 2 = 3 in integer
            /// division, so the loop swaps the pairs (0,7), (1,6), (2,5) and (3,4) and touches each
            /// byte once; a j of 4 or more would swap pairs back.
            /// </summary>
            protected internal double readDoubleBE()
            {
                byte t;
                int i, j;
                byte[] adaptedDoubleArr=null;
                // Resizing a null array allocates a new zeroed 8-byte buffer for the raw bytes.
                System.Array.Resize<byte>(ref adaptedDoubleArr, 8);
                fileStream.Read(adaptedDoubleArr, 8);
                j = 8 - 1;
                j = j / 2;
                for (i = 0; i <= j; i++)
                {
                    t = adaptedDoubleArr[i];
                    adaptedDoubleArr[i] = adaptedDoubleArr[(8 - 1) - i];
                    adaptedDoubleArr[(8 - 1) - i] = t;
                }
                // BitConverter decodes in host byte order, so after the reversal a big-endian
                // value reads correctly on a little-endian host.
                double g = System.BitConverter.ToDouble(adaptedDoubleArr, 0);
                return g;          
            }

            #endregion

            #region private functions
          
            /// <summary>
            /// Maps a point forward in two optional stages: first the base step X' = scaleXFactor*X
            /// + cntrRotFactX + (Y - cntrRotY)*xRotDivSc (and the matching Y formula), then a
            /// rotation about rotationPoint using the sine and cosine of the negated angle.
            /// Example: with a 90° angle and rotationPoint (0,0), rotateSin = -1 and rotateCos = 0,
            /// so (1,0) becomes (0,-1).
            /// </summary>
            protected internal DRAROVEL_Point basePointRot(
                DRAROVEL_Point _pt
            )
            {
                // Starts as an all-zero point; every branch that reads tmp first assigns both X
                // and Y.
                DRAROVEL_Point tmp = default(DRAROVEL_Point);

                DRAROVEL_Point result;
                // The base step runs only with baseRotation set and a nonzero ScaleXCorrection,
                // the same guard basePointUnRot uses, so the two stay inverse to each other.
                if (baseRotation && (ScaleXCorrection != 0))
                {
                    tmp.X = 
                        scaleXFactor * _pt.X + cntrRotFactX + (_pt.Y - cntrRotY) * xRotDivSc;
                    tmp.Y = 
                        scaleYFactor * _pt.Y + cntrRotFactY + (_pt.X - cntrRotX) * yRotDivSc;
                    result = tmp;
                }
                else
                {
                    result = _pt;
                }

                if (internalRotation)
                {
                    // A zero angle returns the base-step result unchanged, even though
                    // internalRotation is still set.
                    if (FRotationAngle == 0)
                        return result;
                    tmp.X = 
                        (result.X - rotationPoint.X) * rotateCos - 
                        (result.Y - rotationPoint.Y) * rotateSin + 
                        rotationPoint.X;
                    tmp.Y =
                        (result.X - rotationPoint.X) * rotateSin +  
                        (result.Y - rotationPoint.Y) * rotateCos + 
                        rotationPoint.Y;
                    result = tmp;
                }

                return result;
            }

            /// <summary>
            /// Inverse of basePointRot, with the stages in reverse order: it first undoes the
            /// rotation using the sine and cosine of the positive angle, then solves the base step
            /// back, dividing by the scale corrections. Example: with a 90° angle about (0,0),
            /// (0,-1) becomes (1,0), which undoes the example in basePointRot.
            /// </summary>
            protected internal DRAROVEL_Point basePointUnRot(
                DRAROVEL_Point _pt
            )
            {
                DRAROVEL_Point tmp = default(DRAROVEL_Point);

                DRAROVEL_Point result;

                if (internalRotation)
                {
                    if (FRotationAngle != 0)
                    {
                        tmp.X =
                            (_pt.X - rotationPoint.X) * unrotateCos - 
                            (_pt.Y - rotationPoint.Y) * unrotateSin + 
                            rotationPoint.X;
                        tmp.Y = 
                            (_pt.X - rotationPoint.X) * unrotateSin + 
                            (_pt.Y - rotationPoint.Y) * unrotateCos + 
                            rotationPoint.Y;

                        result = tmp;
                    }
                    else
                    {
                        result = _pt;
                    }
                }
                else
                {
                    result = _pt;
                }

                // Same guard as the forward base step, so a point that skipped the base step in
                // basePointRot skips it here as well.
                if (baseRotation && (ScaleXCorrection != 0))
                {
                    tmp.X = 
                        (result.X - cntrRotFactX - xRotDivSc * 
                          (scaleYFactor * (result.Y - cntrRotFactY + yRotDivSc * cntrRotX) - cntrRotY)
                        ) / ScaleXCorrection;
                    tmp.Y = 
                        (result.Y - cntrRotFactY - yRotDivSc * 
                          (scaleXFactor * (result.X - cntrRotFactX + xRotDivSc * cntrRotY) - cntrRotX)
                        ) / ScaleYCorrection;
                    result = tmp;
                }

                return result;
            }

            /// <summary>
            /// Sends all four corners of the extent through basePointRot and returns their
            /// axis-aligned bounding box, so a rotated extent grows. Example: the square 0..2
            /// rotated 45° about (1,1) has corners at √2 from the centre along the axes, which
            /// gives about -0.414..2.414 on both axes.
            /// </summary>
            protected internal DRAROVEL_Extent baseRotatedExtent(DRAROVEL_Extent _ext)
            {
                    DRAROVEL_Point pt0 = basePointRot(
                        __Global.GisPoint(_ext.XMin, _ext.YMin)
                        );
                    DRAROVEL_Point pt1 = basePointRot(
                        __Global.GisPoint(_ext.XMin, _ext.YMax)
                        );
                    DRAROVEL_Point pt2 = basePointRot(
                        __Global.GisPoint(_ext.XMax, _ext.YMax)
                        );
                    DRAROVEL_Point pt3 = basePointRot(
                        __Global.GisPoint(_ext.XMax, _ext.YMin)
                        );

                    DRAROVEL_Extent ret;
                    ret.XMin = LorlaRel.RTL.__Global.Min(
                        LorlaRel.RTL.__Global.Min(
                        LorlaRel.RTL.__Global.Min(
                        pt0.X, pt1.X), pt2.X), pt3.X);
                    ret.YMin = LorlaRel.RTL.__Global.Min(
                        LorlaRel.RTL.__Global.Min(
                        LorlaRel.RTL.__Global.Min(
                        pt0.Y, pt1.Y), pt2.Y), pt3.Y);
                    ret.XMax = LorlaRel.RTL.__Global.Max(
                        LorlaRel.RTL.__Global.Max(
                        LorlaRel.RTL.__Global.Max(
                        pt0.X, pt1.X), pt2.X), pt3.X);
                    ret.YMax = LorlaRel.RTL.__Global.Max(
                        LorlaRel.RTL.__Global.Max(
                        LorlaRel.RTL.__Global.Max(
                        pt0.Y, pt1.Y), pt2.Y), pt3.Y);

                    return ret;
            }

            /// <summary>
            /// Counterpart of baseRotatedExtent: the four corners go through basePointUnRot and
            /// their bounding box is returned, so the result can also be larger than the input.
            /// </summary>
            protected internal DRAROVEL_Extent baseUnrotatedExtent(DRAROVEL_Extent _ext)
            {
                    DRAROVEL_Point pt0 = basePointUnRot(
                        __Global.GisPoint(_ext.XMin, _ext.YMin)
                        );
                    DRAROVEL_Point pt1 = basePointUnRot(
                        __Global.GisPoint(_ext.XMin, _ext.YMax)
                        );
                    DRAROVEL_Point pt2 = basePointUnRot(
                        __Global.GisPoint(_ext.XMax, _ext.YMax)
                        );
                    DRAROVEL_Point pt3 = basePointUnRot(
                        __Global.GisPoint(_ext.XMax, _ext.YMin)
                        );

                    DRAROVEL_Extent ret;
                    ret.XMin = LorlaRel.RTL.__Global.Min(
                                    LorlaRel.RTL.__Global.Min(
                                        LorlaRel.RTL.__Global.Min(
                                            pt0.X, pt1.X), pt2.X), pt3.X);

                    ret.YMin = LorlaRel.RTL.__Global.Min(
                                LorlaRel.RTL.__Global.Min(
                                    LorlaRel.RTL.__Global.Min(
                                        pt0.Y, pt1.Y), pt2.Y), pt3.Y);

                    ret.XMax = LorlaRel.RTL.__Global.Max(
                                LorlaRel.RTL.__Global.Max(
                                    LorlaRel.RTL.__Global.Max(
                                        pt0.X, pt1.X), pt2.X), pt3.X);

                    ret.YMax = LorlaRel.RTL.__Global.Max(
                                LorlaRel.RTL.__Global.Max(
                                    LorlaRel.RTL.__Global.Max(
                                        pt0.Y, pt1.Y), pt2.Y), pt3.Y);
                    return ret;
            }

            // precalculate similar tables 

            protected internal void prepFinalCorTable()
            {
            
                // Builds the correction tables in a fixed order: the contrast and brightness table
                // first, then the gray tables for gray images, then the histogram equalisation,
                // then the colour map. Later tables may rest on earlier ones, so keep this order.
                DRAROVEL_ParamsSectionPixel p = this.Params;

                prepCorTbl();   // both (contrast and brightness) from saved params

                // The full gray table is needed for any gray image; the gray map table below is
                // built only when makeGrayMap also asks for it.
                if((p.Pixel.GrayScale) || (isGrayScaleImage)) 
                   prepFullGrayTable();

                if (makeGrayMap && ((p.Pixel.GrayScale) || (isGrayScaleImage)))
                    prepGrayMapTbl();
                
                // With the Histogram parameter on, a histogram is built first unless
                // isBasicHistogram says one already exists; histEqPav then runs on it.
                if(p.Pixel.Histogram)
                {
                    if(!isBasicHistogram)
                        makeHistogram(); 
                    histEqPav();
                }
                if(makeRGBMap)
                   prepColorMapTbl();
            }
            
            // turn on a RGB corrections
            protected internal void applyColorsCorrectionByVals()
            {
            
                // Binds a new ChannelAdjustment to this layer and hands applyFullCorrection each
                // channel offset with the common brightness added. Example: Red 10 and Brightness
                // 5 pass 15 for red; contrast is passed once for all channels.
                ChannelAdjustment channelAdjustment = new ChannelAdjustment();
                    channelAdjustment.PixelLayer = this;
                DRAROVEL_ParamsSectionPixel p = this.Params;

                applyFullCorrection(ref channelAdjustment, (p.Pixel.Red   + p.Pixel.Brightness), 
                                        (p.Pixel.Green + p.Pixel.Brightness), 
                                        (p.Pixel.Blue  + p.Pixel.Brightness), p.Pixel.Contrast);
            }

            /// <summary>
            /// Clears the alpha byte of every pixel whose colour the transparency masks select,
            /// keeping RGB. Example: 0xFF102030 gives r=0x10, g=0x20, b=0x30; if redTransp[0x10]=1,
            /// greenTransp[0x20]=1 and blueTransp[0x30]=3, the AND is 1 and the pixel becomes
            /// 0x00102030. _pix must hold at least _width*_height entries.
            /// </summary>
            protected internal void addTransparency(int[] _pix, int _width, int _height)
            {
                int i;
               
                int pixels = _width * _height;
                
                int r, g, b;

                for (i = 0; i <= pixels - 1; i++)
                {
                    // The shift is arithmetic on a negative int when alpha is high, so the 0xFF
                    // mask keeps only the red byte.
                    r = (_pix[i] >> 16) & 0xFF;
                    g = (_pix[i] >> 8) & 0xFF;
                    b = _pix[i] & 0xFF;

                    // The test is a bitwise AND of all three masks, not a separate nonzero check
                    // for each, so entries 1, 2 and 1 do not match.
                    if ((redTransp[r] & greenTransp[g] & blueTransp[b]) != 0L)
                    {
                        _pix[i] = _pix[i] & 0xFFFFFF ;
                    }
                }
            }

            /// <summary>
            /// Corrects, in place, only the pixels that the three isCorFullRGB masks select
            /// together. Each selected channel is replaced by the matching byte of corFullRGB
            /// indexed by that channel's value, and alpha is carried over unchanged.
            /// </summary>
            protected internal void fullRGBCorrection(int[] _pix, int _width, int _height)
            {
                int i ;
                int pixels = _width * _height;
                int argb, r, g, b;
                int r1, g1, b1;

                for( i=0; i<=pixels-1; i++) 
                {
                    r1 = (_pix[i] & 0xFF0000) >> 16;
                    g1 = (_pix[i] & 0xFF00) >> 8;
                    b1 = _pix[i] & 0xFF;

                    if((isCorFullRGBred[r1] & isCorFullRGBgreen[g1] & isCorFullRGBblue[b1]) != 0L)
                    {
                        r = corFullRGB[r1] & 0xFF0000;
                        g = corFullRGB[g1] & 0xFF00;
                        b = corFullRGB[b1] & 0xFF;
                        // Masking with 0xFF000000 keeps only the alpha byte so that it can be
                        // combined with the corrected channels.
                        argb = _pix[i] & unchecked((int)0xFF000000);
                        _pix[i] = argb | r | g | b;
                    }
                }
            }

            /// <summary>
            /// Unlike fullRGBCorrection, this remaps every pixel with no selection test: each
            /// channel value indexes mapRGB and only that channel's byte of the entry is kept,
            /// while alpha is preserved.
            /// </summary>
            protected internal void simpleRGBCorrection(int[] _pix, int _width, int _height)
            {
                int i ;
                int pixels = _width * _height;
                int r1, g1, b1;
                int argb;

                for( i=0; i<=pixels-1; i++) 
                {
                    r1 = (_pix[i] & 0xFF0000) >> 16;
                    g1 = (_pix[i] & 0xFF00) >> 8;
                    b1 = _pix[i] & 0xFF;
                    argb = _pix[i] & unchecked((int)0xFF000000);
                    _pix[i] = argb | (mapRGB[r1] & 0xFF0000) | (mapRGB[g1] & 0xFF00) | (mapRGB[b1] & 0xFF);
                }
            }

            /// <summary>
            /// Turns a grid of float values into packed ARGB through GetColorRamp, walking rows
            /// then columns. The index i advances for every cell, so it always equals row * _width
            /// + col; no-data cells keep whatever _argb already held at that position.
            /// </summary>
            protected internal void gridToARGBTable(DRAROVEL_Extent _extent, int[] _argb, float[][] _grid, int _width, int _height)
            {
                int row, col, i = 0;
                DRAROVEL_Color argb;
                float val;
                double unProjPixel;

                DRAROVEL_CSCoordinateSystem cs;
                // The viewer's coordinate system takes precedence over the layer's own when
                // deciding whether coordinates are in degrees.
                if (this.Viewer != null)
                    cs = this.Viewer.Ref.CS;
                else
                    cs = this.CS;
                if (isShadow)
                {
                    // Treats the data as degrees when the system is geographic, or when it is
                    // unknown and the projected X range fits within ±360 and is at most 360 wide.
                    if (
                        (cs is DRAROVEL_CSGeographicCoordinateSystem) ||
                        (((FProjectedExtent.XMax - FProjectedExtent.XMin) <= 360 &&
                        Math.Abs(FProjectedExtent.XMax) <= 360 && Math.Abs(FProjectedExtent.XMin) <= 360) &&
                        (cs is DRAROVEL_CSUnknownCoordinateSystem))
                        )
                    {
                        // unProjPixel is multiplied in and then divided out again, so sizeShadow =
                        // (extent width / _width) * 40000000 / 360. Example: 1 unit across 100
                        // output pixels gives 0.01 * 111111.1 ≈ 1111.
                        unProjPixel = (FProjectedExtent.XMax - FProjectedExtent.XMin) / (double)BitWidth;
                        sizeShadow = unProjPixel * 40000000.0 / 360.0 *
                        ((_extent.XMax - _extent.XMin) / _width) / ((FProjectedExtent.XMax -
                        FProjectedExtent.XMin) / (double)BitWidth);
                    }
                    else
                    {
                        // In other systems the shadow size is just the map width covered by one
                        // output pixel.
                        sizeShadow = (_extent.XMax - _extent.XMin) / _width;
                    }
                }

                for (row = 0; (row <= _height -1); row++)
                {                          
                    prevShadowValue = double.NaN;
                    prevShadowDelta = double.NaN;
                    for (col = 0; (col <= _width -1); col++)
                    {
                        
                        val = _grid[row][col];
                        
                        // Cells equal to NoDataValue are skipped, so the caller should fill _argb
                        // beforehand if those cells need a defined colour.
                        if (val != NoDataValue)
                        {
                            argb = GetColorRamp(val);
                            _argb[i] = (int)argb.ARGB;
                        }
                        i++;
                    }
                }
            }
            #endregion private functions    
            #region protected functions

            /// <summary>
            /// Swaps in a rewritten image: it puts the layer to sleep, drops pending changes and
            /// frees the stream, keeps the current file under the backup name, renames the
            /// temporary file to Path, then deletes the side files made next to the temporary file.
            /// The finally block reopens the layer even when a rename or delete throws.
            /// </summary>
            protected internal void replaceWorkingFiles(String _tmpname)
            {
                String ipath = null;
                try 
                {  
                   
                    Dormant();                
                    RevertAll();                        // close & free all pixels and done all changes                   
                    FIsOpened   = false;              

                    String orgName, newName,  oldName;

                    Object tmp = fileStream;
                    LorlaRel.RTL.__Global.FreeObject(ref tmp);
                    fileStream = (LorlaRel.RTL.DRAROVEL_BaseStream)tmp;
                    
                    oldName = __Global.GetBackupName (Path);
                    // Any earlier backup is removed first so that the rename below has a free
                    // target name.
                    LorlaRel.RTL.__Global.DeleteFile ( oldName );           // delete an old one
                    LorlaRel.RTL.__Global.RenameFile ( Path     , oldName );// return an original image                       
                
                    orgName   = _tmpname ;                                                  
                    LorlaRel.RTL.__Global.RenameFile ( orgName , Path );     // from tmp to real image
                    LorlaRel.RTL.__Global.DeleteFile ( orgName );
                
                    // Temporary file name without its extension, used as the base for the side
                    // files deleted below.
                    newName = __Global.GetFilePath(orgName) + __Global.GetFileNameNoExt(orgName) ;
                    String ext = __Global.GetFileExt(orgName);
                    // Builds a side-file extension from the second and fourth characters of the
                    // extension plus "w"; for ".tif" that gives ".tfw". For shorter extensions
                    // ipath stays null and the concatenation gives newName alone.
                    if((ext != null) && (ext.Length > 3))
                    {
                        ipath = "." + "" + ext[1] + "" + ext[3] + "w";
                    }

                    LorlaRel.RTL.__Global.DeleteFile ( newName + ipath );   // from tmp
                    LorlaRel.RTL.__Global.DeleteFile ( newName + ".kml" );
                    LorlaRel.RTL.__Global.DeleteFile ( newName + ".tab" );

                    LorlaRel.RTL.__Global.DeleteFile ( newName + ".png.prj" );
             
                }    
                finally
                {
                    ReOpen();
                }
            
            }

            /// <summary>
            /// Converts the renderer's tile rectangle from pixels to map units: X counts right from
            /// Extent.XMin plus the viewport offset, and Y counts down from Extent.YMax. Example:
            /// XMin 0, Viewport.X 0, Left 100, zoom 2 and no margin give XMin 50. The result is
            /// clipped to the viewer extent, or is GisNoWorld when the two do not overlap.
            /// </summary>
            protected internal override DRAROVEL_Extent drawExtentEx()
            {
                DRAROVEL_Extent extents;

                System.Drawing.Rectangle viewRect = (Viewer.Ref.ViewerParent.ControlRenderer() as DRAROVEL_RendererAbstract).TileRect;

                int margin = Viewer.Ref.OverlappedExtentMargin;
                // Any positive overlap margin becomes a fixed 3 pixels, widening all four sides.
                if (margin > 0)
                    margin = 3;

                extents.XMin = Viewer.Ref.Extent.XMin +
                        (Viewer.Ref.Viewport.X) +
                        (double)(viewRect.Left - margin) / Viewer.Ref.Zoom;
                extents.XMax = Viewer.Ref.Extent.XMin +
                        (Viewer.Ref.Viewport.X) +
                        (double)(viewRect.Right + margin) / Viewer.Ref.Zoom;
                extents.YMin = Viewer.Ref.Extent.YMax -
                        (Viewer.Ref.Viewport.Y) -
                        (double)(viewRect.Bottom + margin) / Viewer.Ref.Zoom;
                extents.YMax = Viewer.Ref.Extent.YMax -
                        (Viewer.Ref.Viewport.Y) -
                        (double)(viewRect.Top - margin) / Viewer.Ref.Zoom;
                if (__Global.GisIsCommonExtent(extents, Viewer.Ref.Extent))
                    extents = __Global.GisCommonExtent(extents, Viewer.Ref.Extent);
                else
                    extents = __Global.GisNoWorld();
                return extents;
            }
            #endregion
        #region property functions
            /// <summary>
            /// Acts only when the flag or the stored grid band has changed. Turning grid mode on
            /// takes the band from Params, resetting it to 1 if it exceeds FBandsCount (band 5 of 3
            /// becomes 1); turning it off writes band 0 to Params. setupParams then runs with
            /// FAntialias saved and restored around it.
            /// </summary>
            protected internal virtual  void  fset_GridImage (bool _value) 
            {      
                DRAROVEL_ParamsSectionPixel p = this.Params ;

                if((FIsGridImage != _value) || (p.Pixel.GridBand != FGridBand))
                {     
                    FIsGridImage  = _value;

                    if(FIsGridImage) 
                    {
                        if(p.Pixel.GridBand > FBandsCount)
                            p.Pixel.GridBand = 1;
                        FGridBand = p.Pixel.GridBand;
                    }
                    else
                        p.Pixel.GridBand = 0;


                    // Band 0 is kept only when RGB is read as a grid; in every other grid case it
                    // is raised to band 1.
                    if(FIsGridImage)
                        if( (p.Pixel.GridBand == 0) && (!rgbAsGrid))
                        {
                            p.Pixel.GridBand = 1;
                            FGridBand = p.Pixel.GridBand;
                        }

                    bool tmp = FAntialias;                        
                    setupParams();   
                    FAntialias = tmp;
            }
                                           
        }
           
            /// <summary>
            /// Values outside [FMinZ, FMaxZ] are ignored without notice; accepted values go into
            /// both the field and Params so that the two agree.
            /// </summary>
            protected internal virtual  void fset_MinThresholdHeight(float _value)
            {
                DRAROVEL_ParamsSectionPixel p = this.Params ;

                if((_value >= FMinZ) && (_value <= FMaxZ))
                {
                    FMinThresholdZ = _value;
                    p.Pixel.MinHeightThreshold = _value;
                }
            }

            /// <summary>
            /// Same range rule as the minimum threshold: it is checked against the height limits,
            /// not against the minimum threshold.
            /// </summary>
            protected internal virtual  void fset_MaxThresholdHeight(float _value)
            {
                DRAROVEL_ParamsSectionPixel p = this.Params ;

                if((_value >= FMinZ) && (_value <= FMaxZ))
                {
                    FMaxThresholdZ = _value;
                    p.Pixel.MaxHeightThreshold = _value;
                }
            }

            /// <summary>
            /// Frees any polygon currently held before taking the new one; passing null only frees
            /// the current polygon.
            /// </summary>
            protected internal virtual  void fset_CuttingPolygon(DRAROVEL_ShapePolygon _value)
            {
                var tmp=(Object)null; 
                if(_value != null)
                {
                    if(_value as DRAROVEL_ShapePolygon!=null)
                    {
                        if(FCuttingPolygon != null)
                        {
  
                            tmp = FCuttingPolygon; LorlaRel.RTL.__Global.FreeObject (ref tmp);
                            FCuttingPolygon = (DRAROVEL_ShapePolygon)tmp;                         
                        }             
                        FCuttingPolygon = (DRAROVEL_ShapePolygon)_value;
                    }                      
                }
                else
                {
                        if(FCuttingPolygon != null)
                        {
                            tmp = FCuttingPolygon; LorlaRel.RTL.__Global.FreeObject (ref tmp);
                            FCuttingPolygon = (DRAROVEL_ShapePolygon)tmp;               
                        }             
                }
            }

            protected internal virtual  void fset_Antialias(bool _value)
            {
                FAntialias = _value;
            }
                      
            /// <summary>
            /// The as-cast yields null when the base Params is not a pixel section.
            /// </summary>
            protected internal DRAROVEL_ParamsSectionPixel fget_ParamsPixel()
            {
                return base.Params as DRAROVEL_ParamsSectionPixel ;
            }

            /// <summary>
            /// With no rotation active the stored extent is returned as is; otherwise the bounding
            /// box of the rotated corners is returned, which can be larger.
            /// </summary>
            protected internal override DRAROVEL_Extent fget_Extent()
            {

                DRAROVEL_Extent ret;
                if ((!baseRotation) && (!internalRotation))
                    ret = FExtent;
                else
                    ret = baseRotatedExtent(FExtent);
                return ret;
            }

            protected internal void fset_ParamsPixel(DRAROVEL_ParamsSectionPixel _value)
            {
                base.Params = _value ;
            }

            protected internal DRAROVEL_GridOperation fget_GridOperation()
            {
                return FGridOperation;
            }

            protected internal void fset_GridOperation(DRAROVEL_GridOperation _value)
            {
                FGridOperation = _value;
            }

            /// <summary>
            /// Grid mode makes non-native images read RGB as a grid with band 0; Pixel mode turns
            /// grid reading off; any other value is normalised to Default, restores the native grid
            /// flag and also writes band 0 to Params, which the other two branches leave alone.
            /// </summary>
            protected internal virtual  void fset_Interpretation(DRAROVEL_LayerPixelInterpretation _value)
            {
                FInterpretation = _value;
                if (FInterpretation == DRAROVEL_LayerPixelInterpretation.Grid)
                {
                    if (!FIsNativeGridImage)
                    {
                        rgbAsGrid = true;
                        FGridBand = 0 ;
                    }
                    FIsGridImage      = true;
                }
                else if (FInterpretation == DRAROVEL_LayerPixelInterpretation.Pixel)
                {
                    rgbAsGrid = false;
                    FGridBand = 0 ;
                    FIsGridImage      = false;
                }
                else
                {
                    FInterpretation   = DRAROVEL_LayerPixelInterpretation.Default;
                    rgbAsGrid = false;
                    FIsGridImage      = FIsNativeGridImage;
                    FGridBand = 0;
                    Params.Pixel.GridBand = FGridBand;
                }
            }

            protected internal DRAROVEL_PixelOperation fget_PixelOperation()
            {
                return FPixelOperation;
            }

            protected internal void fset_PixelOperation(DRAROVEL_PixelOperation _value)
            {
                FPixelOperation = _value;
            }

            protected internal virtual  int fget_Page()
            {
                return FCurrentPage;
            }

            protected internal virtual  float fget_MinHeight()
            {
                return FMinZ;
            }

            /// <summary>
            /// The modified flag is raised only on a real change, so setting the same value twice
            /// leaves it untouched.
            /// </summary>
            protected internal virtual  void fset_MinHeight(float _value)
            {
                if(FMinZ != _value)
                {
                    FMinZ = _value;
                    modifiedMinHeight = true;
                }

            }

            /// <summary>
            /// On a change of angle it recomputes the rotation centre from FExtent and both
            /// sine/cosine pairs, negated for the forward map and positive for the inverse. A zero
            /// angle only clears internalRotation and leaves the old coefficients in place.
            /// </summary>
            protected internal void fset_RotationAngle(double _value)
            {

                if (FRotationAngle != _value)
                {
                    FRotationAngle = _value;
                    if (FRotationAngle != 0)
                    {
                        internalRotation = true;
                        rotationPoint.X = FExtent.XMin + (FExtent.XMax - FExtent.XMin) / 2;
                        rotationPoint.Y = FExtent.YMin + (FExtent.YMax - FExtent.YMin) / 2;

                        LorlaRel.RTL.__Global.SinCos(-FRotationAngle, ref rotateSin, ref rotateCos);

                        LorlaRel.RTL.__Global.SinCos(FRotationAngle, ref unrotateSin, ref unrotateCos);
                    }
                    else
                    {
                        internalRotation = false;
                    }

                    // needed to override old value on projected
                    FProjectedExtent = Extent;
                }
            }

            protected internal virtual  float fget_MaxHeight()
            {
                return FMaxZ;
            }
           
            protected internal virtual  void fset_MaxHeight(float _value)
            {

                if(FMaxZ != _value)
                {
                    FMaxZ = _value;
                    modifiedMaxHeight = true;
                }

            }

            protected internal virtual  LorlaRel.RTL.TList<DRAROVEL_LayerPixelSubFormat> 
                                         fget_Capabilities()

            {
                return FCapabilities;
            }

            /// <summary>
            /// Falls back to the library default sub-format when the capability list is empty.
            /// </summary>
            protected internal virtual  DRAROVEL_LayerPixelSubFormat fget_DefaultSubFormat()
            {
                DRAROVEL_LayerPixelSubFormat ret;
                if(Capabilities.Count>0)
                    ret = Capabilities[0];
                else
                    ret = DRAROVEL_LayerPixelSubFormat.DefaultSubFormat();
                return ret;
            }

            /// <summary>
            /// When both outCS and CS are set, result is whether their EPSG codes differ, and that
            /// answer is final unless forViewer is set. Otherwise the viewer decides: both codes
            /// positive and different, or a nonzero viewer rotation; with no viewer it is false.
            /// Base rotation, a cutting polygon, activeTransform or internal rotation then force
            /// true.
            /// </summary>
            protected internal bool transformNeed()
            {
                bool result;
                if (
                    (outCS != null) && (CS != null)
                    )
                {                    
                    if ( outCS.EPSG == CS.EPSG )
                        result = false;
                    else
                        result = true;
                    if (!forViewer)
                        return result;
                }
                // On this path any answer computed from outCS is overwritten by the viewer
                // comparison.
                if(Viewer != null)
                    result = ( ( 
                                    CS.EPSG > 0 && 
                                    Viewer.Ref.CS.EPSG > 0 && 
                                    ( CS.EPSG != Viewer.Ref.CS.EPSG )
                                ) || 
                                (Viewer.Ref.RotationAngle != 0) );
                else
                    result = false;

                result = result || baseRotation || (CuttingPolygon != null) || activeTransform || internalRotation;

                return result;
            }
             
            /// <summary>
            /// Scans the chosen pool from the last index down and returns the first layer that
            /// matches the band, coordinate system and pixel size and whose projected extent
            /// contains _ext, or -1. The tolerance is the pixel size divided again by BitWidth: at
            /// 1000 units over 1000 pixels, pS = 1 and nS = 0.001, so 1.0005 matches but 1.002 does
            /// not. A _pixelsize of 0 never matches.
            /// </summary>
            protected internal int findProperPixelLock(DRAROVEL_Extent _ext, 
                                                        DRAROVEL_CSCoordinateSystem _cs, 
                                                        double _pixelsize, 
                                                        int _band, 
                                                        bool _writable)
            {

                int i;
                DRAROVEL_LayerPixel vL;
                double pS;
                double nS;


                LorlaRel.RTL.TObjectList<DRAROVEL_LayerPixel> enm;


                // find conditions
                int ret = -1;

                if (_writable)
                    enm = WritableLayers;
                else
                    enm = ReadLayers;

                if (enm == null)
                    return ret;

                for(i = enm.Count - 1 ; i >= 0; --i)
                {                
                    vL = enm[i];

                    if(vL.fromBand != _band)
                        continue;

                    // Systems match when they are the same object, or when both are non-null with
                    // equal EPSG codes.
                    if ( ((object)_cs != (object)vL.CS) && 
                         ((_cs == null) || (vL.CS == null) || (_cs.EPSG != vL.CS.EPSG)))
                        continue;

                    if(fromBand != vL.fromBand)
                        continue;

                    if (_pixelsize != 0)
                    {
                        pS = (vL.ProjectedExtent.XMax - vL.ProjectedExtent.XMin) / vL.FBitWidth;
                        nS = pS / vL.BitWidth;
                        if (Math.Abs(pS - _pixelsize) < nS)
                        {
                            if ((vL.ProjectedExtent.XMax >= _ext.XMax) && (vL.ProjectedExtent.YMax >= _ext.YMax) &&
                                (vL.ProjectedExtent.XMin <= _ext.XMin) && (vL.ProjectedExtent.YMin <= _ext.YMin))
                            {
                                ret = i;
                                return ret;
                            }
                        }
                    }
                }
                return ret;
            }

            /// <summary>
            /// Like transformNeed but only about coordinate systems: rotation, cutting polygons and
            /// other transform flags are not considered.
            /// </summary>
            protected internal bool projectionNeed()
            {
                bool result;
                if(outCS != null)
                {                    
                    if ( outCS.EPSG == CS.EPSG )
                        result = false;
                    else
                        result = true;
                    if (!forViewer)
                        return result;
                }
                if(Viewer != null)
                    result = (
                                ( CS.EPSG > 0 && 
                                  Viewer.Ref.CS.EPSG > 0 && 
                                   CS.EPSG != Viewer.Ref.CS.EPSG ));               
                else
                    result = false;
                
                return result;                                                               
            }

            /// <summary>
            /// True only when a viewer is attached and its rotation angle is nonzero.
            /// </summary>
            protected internal bool rotationNeed()
            {
                bool result;
                if (Viewer != null)
                    result = Viewer.Ref.RotationAngle != 0;
                else
                    result = false;

                return result;
            }

        #endregion property functions
        }
}
//=================================== END ======================================  
