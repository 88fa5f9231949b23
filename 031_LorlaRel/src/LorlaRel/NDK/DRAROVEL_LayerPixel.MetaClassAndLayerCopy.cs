/*
 * Provides the pixel layer's meta-class factory and a set of static helpers for rendering, sizing,
 * copying and scanning raster data. Each helper takes a small context struct by ref, which bundles
 * the layer with the values for that call. The helpers read and write fields on the layer itself,
 * such as the shading state, the Z range, the cell size and the scale. ApplyShadow keeps the
 * previous sample on the layer between calls, so its result depends on the order in which samples
 * are fed to it. UpdateCellSize calls ComputeScaleFactors first and then reads the factors it
 * leaves in the shared ProjectionContext.
 */
namespace LorlaRel.NDK;

using System;

using LorlaRel.RTL;

public partial class DRAROVEL_LayerPixel : DRAROVEL_Layer
{

		public class MetaClass : DRAROVEL_Layer.MetaClass
		{
				public static readonly MetaClass Instance = new DRAROVEL_LayerPixel.MetaClass();
				protected internal MetaClass()
				{
				}

				public override Type ActualType()
				{
						return typeof(DRAROVEL_LayerPixel);
				}

				public override object @new()
				{
						return new DRAROVEL_LayerPixel();
				}
		}
		/// <summary>
		/// Shades a color by a smoothed slope between the current sample a._val and the previous
		/// sample stored on the layer. The slope c is converted to an angle, atan2(c, sizeShadow)
		/// in degrees, then scaled by FShadowAngle. Lightness is then scaled by 0.8 + d, so a flat
		/// run is darkened to 0.8.
		/// </summary>
		internal static DRAROVEL_Color ApplyShadow(ref ColorRampContext a , DRAROVEL_Color b )
		{
				double c ;
				double d ;
				DRAROVEL_Color e = b ;
				DRAROVEL_Color f ;
				// Samples equal to FNoDataValue or -99999 skip shading and reset the delta to NaN.
				if (a._val == a.PixelLayer.FNoDataValue ? false : !(a._val == -99999.0f ))
				{
						// The first sample, seen while prevShadowValue is still NaN, gets zero
						// slope and leaves the delta unchanged.
						if (LorlaRel.RTL.__Global.IsNan(a.PixelLayer.prevShadowValue ))
						{
							c = 0.0 ;
						}
						else
						{
								// After a no-data run the delta is NaN, so the first valid sample
								// gets slope 0 and seeds the delta with 0.
								if (LorlaRel.RTL.__Global.IsNan(a.PixelLayer.prevShadowDelta ))
								{
									c = 0.0 ;
								}
								else
								{
										// Exponential smoothing of the step. Example: old delta 3
										// and a step of 6 give c = 2 + 2 = 4. With sizeShadow 4
										// this is atan2(4,4) = 45°, and with FShadowAngle 90 the
										// factor becomes 0.8 + 0.5 = 1.3.
										c = 2.0 / 3.0 * a.PixelLayer.prevShadowDelta + 1.0 / 3.0 * (a._val - a.PixelLayer.prevShadowValue );
								}

								a.PixelLayer.prevShadowDelta = c ;
						}

						d = LorlaRel.RTL.__Global.RadToDeg(LorlaRel.RTL.__Global.ArcTan2(c , a.PixelLayer.sizeShadow ));
						if (c > 0.0)
						{
								d /= a.PixelLayer.FShadowAngle ;
						}
						else
						{
								if (c < 0.0)
								{
										// Downhill angles are weighted 1.5 times. Example: -45°
										// with FShadowAngle 90 gives d = -0.75, so the factor is
										// 0.05.
										d = d / a.PixelLayer.FShadowAngle * 3.0 / 2.0 ;
								}
								else
								{
										d = 0.0 ;
								}
						}

						e = ScaleLightness(ref a , e , 0.8 + d );
						f = DRAROVEL_Color.FromARGB(e.A , e.R , e.G , e.B );
				}
				else
				{
						a.PixelLayer.prevShadowDelta = float.NaN ;
						f = e ;
				}

				// The sample is stored on every call, including no-data ones, so the next call
				// steps from it.
				a.PixelLayer.prevShadowValue = a._val ;
				return f ;
		}

		/// <summary>
		/// Looks up the altitude zone containing b, where MinVal &lt;= b &lt; MaxVal, by binary
		/// search over altitudeZones taken in ascending order. c is an in/out hint. When c is 0 or
		/// more, that zone is probed first and the hint is consumed. On a hit, c receives the
		/// matched index, so the next call can start from the same zone.
		/// </summary>
		internal static DRAROVEL_Color GetAltitudeColor(ref ColorRampContext a , float b , ref int c )
		{
				DRAROVEL_AltitudeZone[] r = a.PixelLayer.altitudeZones ;
				int s ;
				if (r != null)
				{
						s = ((Array)r).Length ;
				}
				else
				{
						s = 0 ;
				}


				int d ;
				int e ;
				int f ;

				int g = s - 1;

				d = 0;

				bool h ;
				bool i ;
				float j = 0.0f ;
				float k = 0.0f ;
				i = false;
				h = false;
				e = 0 ;
				f = g ;
				while (e<=f)
				{
						
							if (c >= 0)
							{
								d = c;
								c = -1;
							}
							else
							{
								d = (f + e) / 2;
							}
						

						j = a.PixelLayer.altitudeZones[d].MinVal ;
						k = a.PixelLayer.altitudeZones[d].MaxVal ;
						// A zero-width zone (MinVal and MaxVal within HeightEpsilon) is a hit when
						// b equals it, because the strict b < MaxVal test would otherwise reject
						// it.
						if (!__Global.GisIsSameValue(j , k , a.PixelLayer.HeightEpsilon ) ? false : __Global.GisIsSameValue(j , b , a.PixelLayer.HeightEpsilon ))
						{
								i = false;
								h = false;
								break;
						}

						// i means b is below the probed zone and h means b is at or above its top;
						// neither means b lies inside it.
						i = b < j;
						h = b >= k;
						if (i)
						{
								f = d - 1;
						}
						else
						{
								if (h)
								{
										e = d + 1;
								}
								else
								{
										break;
								}

						}

				}

				float l ;
				float n ;
				float o ;
				DRAROVEL_Color p ;
				// With no zones, or when the search ends outside every zone, the no-data color is
				// returned. The one exception is b equal to the top of the last zone, which makes
				// the upper bound inclusive. Example: zones [0,10) and [10,20) with b = 20 end on
				// zone 1 with h true, and that is accepted.
				if (s == 0 || !(!i && !h ? true : __Global.GisIsSameValue(b , k , a.PixelLayer.HeightEpsilon ) && d == g))
				{
						p = a.PixelLayer.colorNoData ;
				}
				else
				{
						c = d ;
						if (a.PixelLayer.GridSmoothColors)
						{
								// Smooth mode blends between this zone's midpoint and a
								// neighbour's midpoint. Example: zones [0,10) and [10,20) with b =
								// 12 give l = 15, and since b < l the blend runs from zone 0's
								// midpoint 5 to 15, at 12. At either end of the array the
								// neighbour clamps to the zone itself, so both colors are the
								// same.
								l = (j + k) / 2f ;
								
									if (b < l)
									{
										e = LorlaRel.RTL.__Global.Max(0 , d - 1);
										f = d;
										n = (a.PixelLayer.altitudeZones[e].MinVal + a.PixelLayer.altitudeZones[e].MaxVal) / 2f;
										o = l;
									}
								
									else
									{
										e = d;
										f = LorlaRel.RTL.__Global.Min(g , d + 1);
										n = l;
										o = (a.PixelLayer.altitudeZones[f].MinVal + a.PixelLayer.altitudeZones[f].MaxVal) / 2f;
									}
								

								p = __Global.GradientColor(a.PixelLayer.altitudeZones[e].Color , a.PixelLayer.altitudeZones[f].Color , n , o , b , DRAROVEL_ColorInterpolationMode.RGB , 1.0 );
						}
						else
						{
								p = a.PixelLayer.altitudeZones[d].Color ;
						}

						if (a.PixelLayer.isShadow)
						{
								// Shading is applied to the finished zone color, and only when
								// isShadow is set.
								p = ApplyShadow(ref a , p );
						}

				}

				return p ;
		}

		/// <summary>
		/// Resets both factors to 1, then changes them only when there is a viewer, the layer's CS
		/// is known, no transform is active and the viewer's CS is projected. Each factor is then
		/// the share of the layer's WGS extent covered by the projection's validity extent.
		/// Example: a layer spanning 10° of longitude with 6° inside validity gives val_f_x = 0.6.
		/// </summary>
		internal static void ComputeScaleFactors(ref ProjectionContext a )
		{
				a.val_f_x = 1.0 ;
				a.val_f_y = 1.0 ;
				if (a.PixelLayer.Viewer == null)
				{
						return ;
				}

				if (a.PixelLayer.CS is DRAROVEL_CSUnknownCoordinateSystem)
				{
						return ;
				}

				DRAROVEL_CSCoordinateSystem b = a.PixelLayer.Viewer.Ref.CS ;
				if (!a.PixelLayer.activeTransform ? b is DRAROVEL_CSProjectedCoordinateSystem : false)
				{
						DRAROVEL_CSProjectedCoordinateSystem c = b as DRAROVEL_CSProjectedCoordinateSystem;
						DRAROVEL_Extent d = c.ValidityExtentWGS ;
						DRAROVEL_Extent e = a.PixelLayer.CS.ExtentToWGS(a.PixelLayer.FExtent );
						d = __Global.GisCommonExtent(d , e );
						// A zero-width overlap keeps the factor at 1.
						if (d.XMax != d.XMin)
						{
								a.val_f_x = (d.XMax - d.XMin) / (e.XMax - e.XMin);
						}

						if (d.YMax != d.YMin)
						{
								a.val_f_y = (d.YMax - d.YMin) / (e.YMax - e.YMin);
						}

				}

		}

		/// <summary>
		/// Derives FCellWidth and FCellHeight and scaleX and scaleY from the projected extent; it
		/// does nothing when that extent has non-positive width or height. Cell area g is split so
		/// the cell's aspect matches the extent's aspect, with width sqrt(g*b/c) and height
		/// g/width. Example: 100x100 base cells, factors of 1 and a 200x100 extent give g = 10000,
		/// so the width is 141 and the height is round(70.7) = 71.
		/// </summary>
		internal static void UpdateCellSize(ref ProjectionContext a )
		{
				double b = a.PixelLayer.FProjectedExtent.XMax - a.PixelLayer.FProjectedExtent.XMin ;
				double c = a.PixelLayer.FProjectedExtent.YMax - a.PixelLayer.FProjectedExtent.YMin ;
				if (!(b <= 0.0) ? c <= 0.0 : true)
				{
						return ;
				}

				ComputeScaleFactors(ref a );
				double d ;
				double e ;
				double f ;
				double g ;
				double h ;
				double i ;
				double j ;
				double k ;
				DRAROVEL_Extent l ;
				double n ;
				double o ;
				// With rotation, the growth of the rotated bounding box over the base extent
				// further scales the cell dimensions.
				if (a.do_rot)
				{
						l = a.PixelLayer.Viewer.Ref.RotatedExtent(a.PixelLayer.baseProjectedExtent );
						n = (l.XMax - l.XMin) / (a.PixelLayer.baseProjectedExtent.XMax - a.PixelLayer.baseProjectedExtent.XMin);
						o = (l.YMax - l.YMin) / (a.PixelLayer.baseProjectedExtent.YMax - a.PixelLayer.baseProjectedExtent.YMin);
				}
				else
				{
						n = 1.0;
						o = 1.0;
				}

				// A non-positive base dimension falls back to 1 for both the cell and the bitmap
				// term on that axis.
				if (a.PixelLayer.baseCellWidth > 0)
				{
						e = a.PixelLayer.baseCellWidth * a.val_f_x * n;
						j = a.PixelLayer.FBitWidth * a.val_f_x * n ;
				}
				else
				{
						e = 1.0;
						j = 1.0;
				}

				if (a.PixelLayer.baseCellHeight > 0)
				{
						f = a.PixelLayer.baseCellHeight * a.val_f_y * o;
						k = a.PixelLayer.FBitHeight * a.val_f_y * o ;
				}
				else
				{
						f = 1.0;
						k = 1.0;
				}

				g = e * f;
				h = j * k;
				d = LorlaRel.RTL.__Global.Sqrt(g * b / c);
				i = LorlaRel.RTL.__Global.Sqrt(h * b / c);
				a.PixelLayer.FCellWidth = (int)LorlaRel.RTL.__Global.RoundS(d);
				a.PixelLayer.FCellHeight = (int)LorlaRel.RTL.__Global.RoundS(g / d);
				a.PixelLayer.scaleX = b / LorlaRel.RTL.__Global.RoundS(i );
				// scaleY is negative, so map Y decreases as the row index grows.
				a.PixelLayer.scaleY = -c / LorlaRel.RTL.__Global.RoundS(h / i );
		}

		/// <summary>
		/// Zeroes every pixel whose low 24 bits (RGB, alpha ignored) equal trcolor; a null buffer
		/// is treated as empty.
		/// </summary>
		internal static void ClearTransparentPixels(ref LayerWriteContext a )
		{
				int[] d = a.pixelBuffer ;
				int e ;
				if (d != null)
				{
						e = ((Array)d).Length ;
				}
				else
				{
						e = 0 ;
				}


				int b ;
				int c = e - 1;

				b = 0;

				if (b<=c)
				{
					c++;

					do 
						{
								if ((a.pixelBuffer[b] & 16777215) == a.trcolor)
								{
										a.pixelBuffer[b] = 0 ;
								}

							b++;
						} while (!(b == c));
				}
		}

		/// <summary>
		/// Copies the source _layer into TargetLayer in tiles of at most 1024x1024 pixels, walking
		/// tile rows downward from YMax and columns rightward from XMin. It returns at once when
		/// the target has no temp stream. Tile counts round up, so a width of 2500 gives 3 tile
		/// columns of 1024. The map size of each tile stays constant, so the last tile can extend
		/// past FExtent.
		/// </summary>
		internal static void CopyLayerData(ref LayerWriteContext a )
		{
				if (a.TargetLayer.tempFileStream == null)
				{
						return ;
				}

				int b ;
				int c ;
				int d ;
				int e ;
				if (a.TargetLayer.FBitHeight <= 1024)
				{
						e = a.TargetLayer.FBitHeight ;
				}
				else
				{
						e = 1024 ;
				}

				if (a.TargetLayer.FBitWidth <= 1024)
				{
						d = a.TargetLayer.FBitWidth ;
				}
				else
				{
						d = 1024 ;
				}

				int f ;
				int g ;
				int h = a.TargetLayer.FBitWidth / d;
				f = a.TargetLayer.FBitWidth % d;
				if (f > 0)
				{
						f = 0 ;
						h++;
				}

				int i = a.TargetLayer.FBitHeight / e;
				g = a.TargetLayer.FBitHeight % e;
				if (g > 0)
				{
						i++;
				}

				DRAROVEL_Extent j = new DRAROVEL_Extent();
				double k = (a.TargetLayer.FExtent.XMax - a.TargetLayer.FExtent.XMin) / a.TargetLayer.FBitWidth ;
				double l = (a.TargetLayer.FExtent.YMax - a.TargetLayer.FExtent.YMin) / a.TargetLayer.FBitHeight ;
				if (h == 0)
				{
						h = 1;
						d = f;
				}

				try
				{
						int n ;
						int o ;
						if (a.TargetLayer.FIsGridImage)
						{
								a.grid = new float[e][];
								n = e - 1;


								
								b = 0;

								if (b<=n)
								{
									n++;

									do 
										{
												a.grid[b] = new float[d];
											b++;
										} while (!(b == n));
								}

								n = i - 1;

								
								b = 0;

								if (b<=n)
								{
									n++;

									do 
										{
												j.YMax = a.TargetLayer.FExtent.YMax - b * (e * l);
												j.YMin = j.YMax - e * l;
												o = h - 1;

												
												c = 0;

												if (c<=o)
												{
													o++;

													do 
														{
																j.XMin = a.TargetLayer.FExtent.XMin + c * (d * k);
																j.XMax = j.XMin + d * k;
																// Each grid tile is reset to no-data, then filled
																// with the target's own data if it was modified,
																// then with the source's data, and finally written
																// back.
																a.TargetLayer.setNoDataTable(a.grid );
																if (a.TargetLayer.FIsModified)
																{
																		a.TargetLayer.getGridData(j , a.grid );
																}

																a._layer.getGridData(j , a.grid );
																a.TargetLayer.PutGrid(j , a.grid );
															c++;
														} while (!(c == o));
												}

											b++;
										} while (!(b == n));
								}

						}
						else
						{
								n = d * e;
								// The bitmap path reuses one buffer of d*e ints for every tile.
								System.Array.Resize<int>(ref a.pixelBuffer , n );
								n = i - 1;

								
								b = 0;

								if (b<=n)
								{
									n++;

									do 
										{
												j.YMax = a.TargetLayer.FExtent.YMax - b * (e * l);
												j.YMin = j.YMax - e * l;
												o = h - 1;

												
												c = 0;

												if (c<=o)
												{
													o++;

													do 
														{
																j.XMin = a.TargetLayer.FExtent.XMin + c * (d * k);
																j.XMax = j.XMin + d * k;
																// Each tile runs ClearTransparentPixels on the
																// buffer before the target and source reads.
																ClearTransparentPixels(ref a );
																a.TargetLayer.getBitmapData(j , a.pixelBuffer , d , e );
																a._layer.getBitmapData(j , a.pixelBuffer , d , e );
																a.TargetLayer.putBitmapRawData(j , a.pixelBuffer , d , e );
															c++;
														} while (!(c == o));
												}

											b++;
										} while (!(b == n));
								}

						}

				}
				finally
				{
						// The tile buffer is dropped even when a read or write throws.
						if (a.TargetLayer.FIsGridImage)
						{
								a.grid = null ;
						}
						else
						{
								a.pixelBuffer = null ;
						}

				}

		}

		/// <summary>
		/// Picks the target CS in this order: the explicit _cs when the source CS can convert to
		/// it, then the source's outCS, then the viewer's CS, then the source's own CS. It then
		/// copies the display flags and the four 256-entry per-level tables.
		/// </summary>
		internal static void CopyLayerSettings(ref LayerWriteContext a )
		{
				if (a._cs != null ? a._layer.CS.CanConvert(a._cs ) : false)
				{
						a.TargetLayer.CS = a._cs ;
				}
				else
				{
						if (a._layer.outCS != null)
						{
								a.TargetLayer.CS = a._layer.outCS ;
						}
						else
						{
								if (a._layer.Viewer != null)
								{
										a.TargetLayer.CS = a._layer.Viewer.Ref.CS ;
								}
								else
								{
										a.TargetLayer.CS = a._layer.CS ;
								}

						}

				}

				a.TargetLayer.isHistogram = false;
				a.TargetLayer.isInverted = a._layer.isInverted ;
				a.TargetLayer.makeTransparent = a._layer.makeTransparent ;
				a.TargetLayer.makeTransparent = true;
				a.TargetLayer.isShadow = a._layer.isShadow ;
				a.TargetLayer.realBitCount = 24;
				int b ;
				int c = 255;

				
				b = 0;

				if (b<=c)
				{
					c++;

					// One entry per 8-bit level, 0 to 255; each table must hold at least 256
					// entries.
					do 
						{
								a.TargetLayer.redTransp[b] = a._layer.redTransp[b];
							b++;
						} while (!(b == c));
				}

				c = 255;

				
				b = 0;

				if (b<=c)
				{
					c++;

					do 
						{
								a.TargetLayer.greenTransp[b] = a._layer.greenTransp[b];
							b++;
						} while (!(b == c));
				}

				c = 255;

				
				b = 0;

				if (b<=c)
				{
					c++;

					do 
						{
								a.TargetLayer.blueTransp[b] = a._layer.blueTransp[b];
							b++;
						} while (!(b == c));
				}

				c = 255;


				b = 0;

				if (b<=c)
				{
					c++;

					do 
						{
								a.TargetLayer.corRGB[b] = a._layer.corRGB[b];
							b++;
						} while (!(b == c));
				}

		}

		/// <summary>
		/// Widens FMinZ and FMaxZ with every cell that is not FNoDataValue or -99999. It only grows
		/// the current range, so the caller must seed it. The row width comes from row 0 and is
		/// applied to every row.
		/// </summary>
		internal static void UpdateGridMinMax(ref GridCopyContext a )
		{
				if (a._grid != null)
				{
						float[][] i = a._grid ;
						int j ;
						if (i != null)
						{
								j = ((Array)i).Length ;
						}
						else
						{
								j = 0 ;
						}


						float[] k = a._grid[0] ;
						int l ;
						if (k != null)
						{
								l = ((Array)k).Length ;
						}
						else
						{
								l = 0 ;
						}

						int b ;
						int c ;
						int d ;
						int e = j;
						 d = l ;
						float[] f = null ;

						int g = e - 1;

						b = 0;

						if (b<=g)
						{
							g++;

							do 
								{
										f = a._grid[b];
										int h = d - 1;

										
										c = 0;

										if (c<=h)
										{
											h++;

											do 
												{
														if (f[c] == a.PixelLayer.FNoDataValue ? false : !(f[c] == -99999.0f ))
														{
																if (f[c] < a.PixelLayer.FMinZ)
																{
																		a.PixelLayer.FMinZ = f[c];
																}

																if (f[c] > a.PixelLayer.FMaxZ)
																{
																		a.PixelLayer.FMaxZ = f[c];
																}

														}

													c++;
												} while (!(c == h));
										}

									b++;
								} while (!(b == g));
						}

				}

		}

		/// <summary>
		/// Writes block wgrid, which covers _extent, into the layer's temp file as 4-byte floats in
		/// rows FBitWidth wide. When the block starts inside the layer, c and e are the target row
		/// and column. When it starts above or to the left, d and f are the rows and columns
		/// skipped in wgrid. Example: FExtent.YMax 1000, _extent.YMax 990 and scaleY -10 give c =
		/// 1.
		/// </summary>
		internal static void WriteGridToTempFile(ref GridCopyContext a )
		{
				if (a.PixelLayer.tempFileStream == null)
				{
						return ;
				}

				long b ;
				int c ;
				int d ;
				if (a.PixelLayer.FExtent.YMax >= a._extent.YMax)
				{
						c = (int)LorlaRel.RTL.__Global.RoundS((a.PixelLayer.FExtent.YMax - a._extent.YMax) / -a.PixelLayer.scaleY );
						d = 0;
				}
				else
				{
						c = 0;
						d = (int)LorlaRel.RTL.__Global.RoundS((a._extent.YMax - a.PixelLayer.FExtent.YMax) / -a.PixelLayer.scaleY );
				}

				int e ;
				int f ;
				if (a._extent.XMin >= a.PixelLayer.FExtent.XMin)
				{
						e = (int)LorlaRel.RTL.__Global.RoundS((a._extent.XMin - a.PixelLayer.FExtent.XMin) / a.PixelLayer.scaleX );
						f = 0;
				}
				else
				{
						e = 0;
						f = (int)LorlaRel.RTL.__Global.RoundS((a.PixelLayer.FExtent.XMin - a._extent.XMin) / a.PixelLayer.scaleX );
				}

				// outWidth and outHeight are cut so the block does not run past the layer's right
				// or bottom edge; if either ends up zero or negative, nothing is written.
				if (a.outWidth + e > a.PixelLayer.FBitWidth)
				{
						a.outWidth = a.PixelLayer.FBitWidth - e;
				}

				if (a.outHeight + c > a.PixelLayer.FBitHeight)
				{
						a.outHeight = a.PixelLayer.FBitHeight - c;
				}

				if (a.outWidth <= 0 ? false : a.outHeight > 0)
				{
						// The starting byte offset is 4*(FBitWidth*c + e). Each row seeks to its
						// offset, writes outWidth floats, then moves one full layer row forward.
						b = 4L * ((long)a.PixelLayer.FBitWidth * (long)c + e);
						int g ;
						int h ;
						byte[] i ;
						int j = d + a.outHeight - 1;

						
						g = d;

						if (g<=j)
						{
							j++;

							do 
								{
										a.PixelLayer.tempFileStream.Position = b;
										int k = f + a.outWidth - 1;

										
										h = f;

										if (h<=k)
										{
											k++;

											do 
												{
														i = System.BitConverter.GetBytes(a.wgrid[g][h]);
														DRAROVEL_FileStream n = a.PixelLayer.tempFileStream;
														byte[] o = i;
														byte[] p = i;
														int r ;
														if (i != null)
														{
																r = ((Array)p).Length ;
														}
														else
														{
																r = 0 ;
														}

														n.Write(o , r );
													h++;
												} while (!(h == k));
										}

										b += a.PixelLayer.FBitWidth * 4;
									g++;
								} while (!(g == j));
						}

				}

		}

		/// <summary>
		/// Nearest-neighbour resample: destination row b takes source row trunc(b/scaley1), clamped
		/// to the last source row, and columns work the same way. Example: scaley1 2.5 maps row 6
		/// to source row 2. Destination indices are shifted by _tstart and _lstart, and -99999
		/// source cells leave the destination cell untouched.
		/// </summary>
		internal static void ResampleGrid(ref ResampleContext a )
		{
				int b ;
				int c ;
				int d ;
				int e ;
				int f = a.dstHeight + a._tstart - 1;

				
				b = a._tstart;

				if (b<=f)
				{
					f++;

					do 
						{
								d = (int)LorlaRel.RTL.__Global.TruncS((double)b / (double)a.scaley1 );
								if (d >= a.srcHeight)
								{
										d = a.srcHeight - 1;
								}

								int g = a.dstWidth + a._lstart - 1;

								
								c = a._lstart;

								if (c<=g)
								{
									g++;

									do 
										{
												e = (int)LorlaRel.RTL.__Global.TruncS((double)c / (double)a.scalex1 );
												if (e >= a.srcWidth)
												{
														e = a.srcWidth - 1;
												}

												if (a._srcGrid[d][e] != -99999.0f)
												{
														a._dstGrid[b - a._tstart][c - a._lstart] = a._srcGrid[d][e];
												}

											c++;
										} while (!(c == g));
								}

							b++;
						} while (!(b == f));
				}

		}

		/// <summary>
		/// Weighted mean over the first b contributions of currLine. Entries with negative Pix are
		/// ignored, and no-data weight g is summed apart from valid weight f. The mean of the valid
		/// values is returned only when g &lt; f; otherwise the result is -99999. Example: 0.3
		/// weight on no-data and 0.7 on value 10 gives 7/0.7 = 10.
		/// </summary>
		internal static float WeightedAverage(ref ResampleContext a , int b , Internal.PixelContribution[] c )
		{
				int d ;
				float e = 0.0f ;
				float f = 0.0f ;
				float g = 0.0f ;
				int h ;
				int i = b - 1;

				d = 0;

				if (d<=i)
				{
					i++;

					do 
						{
								// Each contribution's weight is also left in a.weight.
								a.weight = c[d].Node;
								h = c[d].Pix;
								if (h >= 0)
								{
										if (a.currLine[h] == -99999.0f)
										{
												g += a.weight;
										}
										else
										{
												f += a.weight;
												e += a.currLine[h] * a.weight;
										}

								}

							d++;
						} while (!(d == i));
				}

				float j ;
				if (g < f)
				{
						if (f == 0.0f)
						{
								j = e;
						}
						else
						{
								j = e / f;
						}

				}
				else
				{
						j = -99999.0f;
				}

				return j ;
		}

		/// <summary>
		/// Widens FMinZ and FMaxZ over a lock's grid, skipping NoDataValue. A grid row as wide as
		/// the layer is treated as full-size, so only the rasterBounds columns are scanned, with
		/// the right edge clamped to rasterWidth - 1. Otherwise columns 0 to rasterWidth - 1 are
		/// scanned, and rows follow the same rule.
		/// </summary>
		internal static void ComputeLockMinMax(ref LockContext a )
		{
				int b ;
				int c ;
				bool d = false;
				float[] k = a._lock.gridValues[0] ;
				int l ;
				if (k != null)
				{
						l = ((Array)k).Length ;
				}
				else
				{
						l = 0 ;
				}

				int e ;
				int f ;
				int g ;
				if (l == a.PixelLayer.FBitWidth)
				{
						e = a._lock.rasterBounds.Left;
						if (a._lock.rasterBounds.Right < a._lock.rasterWidth)
						{
								g = a._lock.rasterBounds.Right;
						}
						else
						{
								g = a._lock.rasterWidth - 1;
						}

				}
				else
				{
						e = 0;
						g = a._lock.rasterWidth - 1;
				}

				float[][] n = a._lock.gridValues ;
				int o ;
				if (n != null)
				{
						o = ((Array)n).Length ;
				}
				else
				{
						o = 0 ;
				}

				int h ;
				if (o == a.PixelLayer.FBitHeight)
				{
						f = a._lock.rasterBounds.Top;
						if (a._lock.rasterBounds.Bottom < a._lock.rasterHeight)
						{
								h = a._lock.rasterBounds.Bottom;
						}
						else
						{
								h = a._lock.rasterHeight - 1;
						}

				}
				else
				{
						f = 0;
						h = a._lock.rasterHeight - 1;
				}

				int i = h;


				
				b = f;

				if (b<=i)
				{
					i++;

					do 
						{
								int j = g;

								
								c = e;

								if (c<=j)
								{
									j++;

									do 
										{
												if (a._lock.gridValues[b][c] != a.PixelLayer.NoDataValue)
												{
														if (!d)
														{
																if (a._lock.gridValues[b][c] < a.PixelLayer.FMinZ)
																{
																		a.PixelLayer.FMinZ = a._lock.gridValues[b][c];
																}

																if (a._lock.gridValues[b][c] > a.PixelLayer.FMaxZ)
																{
																		a.PixelLayer.FMaxZ = a._lock.gridValues[b][c];
																}

																d = true;
														}
														else
														{
																// After the first valid cell, a value that lowers
																// FMinZ is not also tested against FMaxZ.
																if (a._lock.gridValues[b][c] < a.PixelLayer.FMinZ)
																{
																		a.PixelLayer.FMinZ = a._lock.gridValues[b][c];
																}
																else
																{
																		if (a._lock.gridValues[b][c] > a.PixelLayer.FMaxZ)
																		{
																				a.PixelLayer.FMaxZ = a._lock.gridValues[b][c];
																		}

																}

														}

												}

											c++;
										} while (!(c == j));
								}

							b++;
						} while (!(b == i));
				}

		}

		/// <summary>
		/// State for ResampleGrid and WeightedAverage. Dividing a destination index by scalex1 or
		/// scaley1 gives the source index, and currLine is indexed by PixelContribution.Pix.
		/// </summary>
		internal struct ResampleContext
		{
				public int _tstart ;
				public int dstHeight ;
				public float scaley1 ;
				public int srcHeight ;
				public int _lstart ;
				public int dstWidth ;
				public float scalex1 ;
				public int srcWidth ;
				public float[][] _srcGrid ;
				public float[][] _dstGrid ;
				public float weight ;
				public float[] currLine ;
		}

		/// <summary>
		/// _val is the current sample used for shading.
		/// </summary>
		internal struct ColorRampContext
		{
				public float _val ;
				public DRAROVEL_LayerPixel PixelLayer ;
		}

		internal struct LockContext
		{
				public DRAROVEL_LayerPixelLock _lock ;
				public DRAROVEL_LayerPixel PixelLayer ;
		}

		internal struct BitmapBufferContext
		{
				public int[] iarr ;
				public DRAROVEL_LayerPixel PixelLayer ;
		}

		/// <summary>
		/// pixelBuffer and grid are sized and released by CopyLayerData; trcolor is a 24-bit RGB
		/// value.
		/// </summary>
		internal struct LayerWriteContext
		{
				public int[] pixelBuffer ;
				public int trcolor ;
				public DRAROVEL_LayerPixel TargetLayer ;
				public float[][] grid ;
				public DRAROVEL_LayerPixel _layer ;
				public DRAROVEL_CSCoordinateSystem _cs ;
		}

		internal struct ChannelAdjustment
		{
				public int red ;
				public DRAROVEL_LayerPixel PixelLayer ;
				public int green ;
				public int blue ;
		}

		internal struct MapZoneContext
		{
				public DRAROVEL_MapZone mzone ;
				public DRAROVEL_LayerPixel PixelLayer ;
		}

		/// <summary>
		/// outWidth and outHeight may be reduced in place by WriteGridToTempFile's clipping.
		/// </summary>
		internal struct GridCopyContext
		{
				public float[][] _grid ;
				public DRAROVEL_LayerPixel PixelLayer ;
				public DRAROVEL_Extent _extent ;
				public int outWidth ;
				public int outHeight ;
				public float[][] wgrid ;
		}

		internal struct GridSampling
		{
				public int imageWidth ;
				public float[] buf ;
				public DRAROVEL_LayerPixel PixelLayer ;
				public int outputHeight ;
				public int owidth ;
				public float scalePixX ;
				public float scalePixY ;
				public int outputTop ;
				public int outputLeft ;
		}

		/// <summary>
		/// val_f_x and val_f_y are written by ComputeScaleFactors and read by UpdateCellSize.
		/// </summary>
		internal struct ProjectionContext
		{
				public double val_f_x ;
				public double val_f_y ;
				public DRAROVEL_LayerPixel PixelLayer ;
				public bool do_rot ;
		}

		internal struct BufferedFileHolder
		{
				public DRAROVEL_BufferedFileStream stream ;
		}

}
