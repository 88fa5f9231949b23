/*
 * Renders a GIS viewer's legend onto a bitmap, listing either the viewer's layers or its hierarchy
 * groups. Draw derives pixel metrics from the PPI, creates the renderer and icon factory that the
 * other methods read through fields, and fills the bitmap white. It then walks
 * drawLayers→drawLayer or drawGroups→drawGroup→drawLayer. drawLayer writes a caption, recurses
 * into sublayers, then hands each visible params entry to drawVectorItem or drawPixelItem. A
 * running y position and nesting level pass through ref parameters and state structs, so rows
 * stack top to bottom. Getters prefer the attached legend control's values, and setters only store
 * when no legend is attached.
 */
namespace LorlaRel.NDK.WinForms
{
    using System;
    using System.Linq;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using LorlaRel.RTL;
    using static LorlaRel.RTL.__Global;
    using LorlaRel.NDK;

    /// <summary>
    /// Control class in WinForms implementation for DRAROVEL_Legend.
    /// </summary>
    public class DRAROVEL_PrintLegend
    {
        #region locals
        
        /// <summary>
        /// Recursion state for drawGroup, passed by ref so that y and level changes made in nested
        /// groups are seen by the caller and by later siblings.
        /// </summary>
        private struct GroupDrawState
        {
            /// <summary>
            /// Y coordinate, in bitmap pixels, of the next row; each caption adds textHeight and
            /// drawLayer advances it further.
            /// </summary>
            public int ordr;
            public DRAROVEL_PrintLegend owner;
            /// <summary>
            /// Scratch width of the last measured caption, used to right-align text in
            /// right-to-left mode.
            /// </summary>
            public int w;
            /// <summary>
            /// Nesting depth; a caption at depth n starts 6 + n*2*indent pixels from the edge.
            /// </summary>
            public int lvl;
        }

        /// <summary>
        /// Per-call state built fresh in each drawLayer and passed by ref to the item drawers; its
        /// _order and _level are copied back to drawLayer's ref parameters in a finally block.
        /// </summary>
        private struct LayerDrawState
        {
            public DRAROVEL_PrintLegend owner;
            /// <summary>
            /// The drawn layer as a vector layer, set in drawVectorItem; drawZones hands it to the
            /// icon factory.
            /// </summary>
            public DRAROVEL_LayerVector lv;
            /// <summary>
            /// Left x of vector item icons, computed in drawVectorItem and read by drawRenderZones.
            /// </summary>
            public int l0;
            public DRAROVEL_Layer _layer;
            public int _level;
            public int _order;
            /// <summary>
            /// Pattern strings indexed by chart slot (slot i uses entry i-1), filled in drawLayer
            /// and given to the icon factory in drawVectorItem.
            /// </summary>
            public String[] LOCAL_ARR_CHART;
            public int w;
        }
        
        #endregion
        
        #region properties internal
        
        /// <summary>
        /// Source of the items, hierarchy, PPI and FontScale; both constructors take it from the
        /// legend's GIS_Viewer.
        /// </summary>
        internal IGIS_Viewer                           viewer  ;
        /// <summary>
        /// Drawing target; its Width mirrors x positions in right-to-left mode and its Height stops
        /// further rows.
        /// </summary>
        internal System.Drawing.Bitmap                   bitmap  ;
        internal DRAROVEL_ControlLegend                    legend  ;
        /// <summary>
        /// Created in Draw (and in setCompactView), freed in Draw's finally block; it supplies
        /// every icon bitmap.
        /// </summary>
        internal DRAROVEL_LegendIconFactory                iconFactory  ;
        /// <summary>
        /// Created at the start of Draw and freed at its end, so the drawing methods may only run
        /// inside Draw.
        /// </summary>
        internal DRAROVEL_RendererAbstract                 renderer  ;
        /// <summary>
        /// Local fallback values for the public properties, read only when no legend control is
        /// attached.
        /// </summary>
        internal DRAROVEL_ControlLegendMode                mode  ;
        internal bool                                  reverseOrder  ;
        internal bool                                  rightToLeft  ;
        internal Font                                  font  ;
        internal System.Drawing.Color                    foreColor  ;
        internal bool                                  compactView  ;
        /// <summary>
        /// The metric fields from here down are recomputed in Draw from the PPI, before any drawing
        /// starts.
        /// </summary>
        internal Int32                                 textHeight  ;
        internal Int32                                 itemHeight  ;
        internal Int32                                 iconOffset  ;
        internal Int32                                 iconSize  ;
        internal Int32                                 textMargin  ;
        internal Int32                                 spacing  ;
        internal Int32                                 indent  ;
        #endregion
        
        #region property internal routines

        /// <summary>
        /// The attached legend's value wins; the local field is only a fallback.
        /// </summary>
        internal DRAROVEL_ControlLegendMode getMode(
        )
        {
            DRAROVEL_ControlLegendMode result;
            if (legend != null)
                result =  legend.Mode;
            else
                result =  mode;
            return result;
            
        }

        /// <summary>
        /// Ignored while a legend is attached, because the getter would read the legend instead.
        /// </summary>
        internal void setMode( DRAROVEL_ControlLegendMode _value
        )
        {
            if ( legend == null )
                mode  = _value;
        }

        internal bool getReverseOrder(
        )
        {
            bool result;
            if (legend != null)
                result =  legend.ReverseOrder;
            else
                result =  reverseOrder;
            return result;
            
        }

        internal void setReverseOrder( bool _value
        )
        {
            if ( legend == null )
                reverseOrder  = _value;
        }

        internal bool getRightToLeft(
        )
        {
            bool result;
            // Only RightToLeft.Yes counts; No and Inherit both give false.
            if (legend != null)
                result =  legend.RightToLeft == System.Windows.Forms.RightToLeft.Yes;
            else
                result =  rightToLeft;
            return result;
            
        }

        internal void setRightToLeft( bool _value
        )
        {
            if ( legend == null )
                rightToLeft  = _value;
        }

        internal Font getFont(
        )
        {
            Font result;
            if (legend != null)
                result =  legend.Font;
            else
                result =  font  ;
            return result;
            
        }

        internal void setFont( Font _value
        )
        {
            // Stores a clone, so the stored font is a separate object from the caller's instance.
            if ( legend == null )
                font   =  _value.Clone() as Font;
        }

        internal System.Drawing.Color getForeColor(
        )
        {
            System.Drawing.Color result;
            if (legend != null)
                result =  legend.ForeColor;
            else
                result =  foreColor;
            return result;
            
        }

        internal void setForeColor( System.Drawing.Color _value
        )
        {
            if ( legend == null )
                foreColor  = _value;
        }

        internal bool getCompactView(
        )
        {
            bool result;
            if (legend != null)
                result =  legend.CompactView;
            else
                result =  compactView;
            return result;
            
        }

        /// <summary>
        /// Rebuilds the icon factory with the current iconSize only when the flag actually changes;
        /// Draw creates its own factory from CompactView either way.
        /// </summary>
        internal void setCompactView( bool _value
        )
        {
            if (legend != null) return ;

            if (compactView != _value)
            {
                iconFactory = new DRAROVEL_LegendIconFactory(iconSize, _value);
                compactView = _value;
            }
        }
        
        #endregion

        #region property internal private routines

        /// <summary>
        /// Draws one layer caption and, if expanded, its sublayers and legend items, starting at
        /// _order and indented by _level; both are updated in place. _layer_index -1 means draw
        /// _layer itself, otherwise its sublayer at that index.
        /// </summary>
        internal void drawLayer( DRAROVEL_Layer _layer, Int32 _layer_index, ref Int32 _order, ref Int32 _level)
        {
           #region "embeding the routine"
            LayerDrawState x;

            x=new LayerDrawState();
            x.owner = this;
            x._layer = _layer;
            x._level = _level;
            x._order = _order;
            #endregion
            try
            {
                {
                    {x.LOCAL_ARR_CHART = new String[10] {"",""
                                        ,"::5::::::::"
                                        ,":::5:::::::"
                                        ,"::::5::::::"
                                        ,":::::5:::::"
                                        ,"::::::5::::"
                                        ,":::::::5:::"
                                        ,"::::::::5::"
                                        ,":::::::::5:"
                        };
                        DRAROVEL_Layer layer;
                        // The sublayer is taken with an as cast, so an entry that is not a
                        // DRAROVEL_Layer gives null here.
                        if (  _layer_index == -1 )
                             layer = x._layer ;
                        else
                        layer = x._layer .SubLayers [
                                                     _layer_index
                                                    ] as DRAROVEL_Layer;
                        // Replaces the state's layer so the item drawers work on the layer
                        // actually being drawn, not on its parent.
                        x._layer = layer;
                        
                        string layer_name = layer.Caption;

                        // Once y passes the bitmap bottom nothing more is drawn, and _order stays
                        // unchanged, so every later layer returns here too.
                        if ( x._order > bitmap.Height ) return ;

                        // Copies the current Font into the canvas font for each layer; Draw had
                        // set a fixed font only for the background fill. The size is rounded to an
                        // integer.
                        renderer.CanvasFont.Name = this.Font.Name;
                        renderer.CanvasFont.Size = (int)RoundS(this.Font.Size);      
                        renderer.CanvasFont.Style = GISFontStyle(this.Font.Style);      
                        renderer.CanvasFont.Color = GISColor ( this.ForeColor );

                        // The measured width right-aligns the caption in right-to-left mode. For
                        // example, with width 400, level 1, indent 9 and w 50, the caption spans x
                        // 326–376 (right-to-left) or 24–74 (left-to-right), starting 3 pixels
                        // below _order.
                        x.w = renderer.CanvasTextExtent(layer_name).X;
                        if (this.RightToLeft)
                        {
                            renderer.CanvasDrawText(Rect(bitmap.Width - 6 - x._level * 2 * indent - x.w, x._order + 3,
                                    bitmap.Width - 6 - x._level * 2 * indent, x._order + 3 + textHeight), 
                                    layer_name);
                        }
                        else
                        {
                            renderer.CanvasDrawText(Rect(6 + x._level * 2 * indent, x._order + 3,
                                    6 + x._level * 2 * indent + x.w, x._order + 3 + textHeight), 
                                    layer_name);
                        }

                        // A caption row is textHeight tall; the +3 above only shifts the text
                        // inside the row.
                        x._order += textHeight ;

                        // A collapsed layer in the control shows only its caption. Without a
                        // legend, every layer counts as expanded.
                        if (legend != null)
                        {
                            if (!legend.IsExpanded(layer)) return ;
                        }

                        // Sublayers are drawn only with the ShowSubLayers option and an attached
                        // legend. The level is raised around the recursion, and the recursive
                        // calls advance this layer's y through the ref argument.
                        if ((legend != null) && (legend.Options & DRAROVEL_ControlLegendOption.ShowSubLayers) != 0)
                        {
                            if (layer.SubLayers != null)
                            {
                                ++ x._level;                           
                                for ( Int32 i = 0 ; i < layer.SubLayers.Count ; ++i )
                                    drawLayer(layer, i, ref x._order, ref x._level);
                                -- x._level;
                            }
                        }

                        // Legend items are drawn one level deeper than their caption; the level is
                        // restored after the loop.
                        ++ x._level ;
                        for ( Int32 i = 0 ; i < layer.ParamsList.Count  ; ++i )
                        {
                            // Invisible params entries produce no row and no height.
                            if (!layer.ParamsList[i].Visible) continue;
                            
                            // IsVector on this item data selects the vector or the pixel drawer
                            // below.
                            var item = new DRAROVEL_LegendItemData(
                                                                (layer.ParamsList[i])                        ,
                                                                viewer                                         
                                                            );

                            try
                            {
                                if (item.IsVector)
                                    drawVectorItem(ref x, item);
                                else
                                    drawPixelItem(ref x, item);
                            }
                            finally
                            {
                                // Item data is freed even when a drawer throws.
                                object obj = item;
                                FreeObject(ref obj);
                            }

                        }
                        
                        -- x._level;
                    }
                }
            }
            finally
            {_level = x._level ;_order = x._order ;}
        }

        /// <summary>
        /// Draws every active layer not hidden from the legend, starting at y 0 and level 0.
        /// ReverseOrder true walks viewer items from index 0 upward; false walks from the last
        /// index down.
        /// </summary>
        internal void drawLayers(
        )
        {
            #region "embeding the routine"
            Int32 _order ;
            Int32 _level ;

            _order = 0;
            _level = 0;
            #endregion
            if (ReverseOrder)
            {
                for (int i = 0; i < viewer.Items.Count; i++)
                {
                    // Every viewer item is assumed to be a DRAROVEL_Layer; any other item would cause
                    // a null dereference here.
                    if (((viewer.Items[i] as DRAROVEL_Layer).HideFromLegend == true) || 
                        ((viewer.Items[i] as DRAROVEL_Layer).Active == false ))
                        continue;

                    drawLayer((viewer.Items[i] as DRAROVEL_Layer), -1, ref _order, ref _level);
                }
            }
            else
            {
                for (int i = viewer.Items.Count - 1; i >= 0; i--)
                {
                    if (((viewer.Items[i] as DRAROVEL_Layer).HideFromLegend == true) || 
                        ((viewer.Items[i] as DRAROVEL_Layer).Active == false ))
                        continue;
                    
                    drawLayer((viewer.Items[i] as DRAROVEL_Layer), -1, ref _order, ref _level);
                }
            }
        }

        /// <summary>
        /// One shared state for all top-level groups, so each group continues below the one before
        /// it.
        /// </summary>
        internal void drawGroups(
        )
        {
            #region "embeding the routine"
            GroupDrawState x;

            x=new GroupDrawState();
            x.owner = this;
            x.ordr = 0;
            x.lvl = 0;
            #endregion
            // Groups are drawn in hierarchy index order.
            for (int i = 0; i < viewer.Hierarchy.GroupsCount; i++)
            {
                drawGroup(ref x, viewer.Hierarchy[i]);
            }
        }

        #endregion
        
        #region constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_legend">
        /// Legend control handle.
        /// </param>
        /// <param name="_bitmap">
        /// Bitmap to be used for drawing.
        /// </param>
        public DRAROVEL_PrintLegend(
                                 DRAROVEL_ControlLegend _legend ,
                                 DRAROVEL_Bitmap _bitmap
                                )
        {
            // The legend must be non-null, because its GIS_Viewer is read at once.
            legend = _legend;
            viewer = legend.GIS_Viewer;
            // The as cast gives null if the native object is not a System.Drawing.Bitmap.
            bitmap = _bitmap.NativeBitmap as System.Drawing.Bitmap ;
            
            // These defaults only matter to getters while no legend is attached.
            mode = DRAROVEL_ControlLegendMode.Layers;
            reverseOrder = false;
            rightToLeft = false;
            font  = SystemFonts.MessageBoxFont.Clone() as Font;
            foreColor = SystemColors.WindowText;
            compactView = false  ;
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_legend">
        /// Legend control handle.
        /// </param>
        /// <param name="_bitmap">
        /// Bitmap to be used for drawing.
        /// </param>
        public DRAROVEL_PrintLegend(
                                 DRAROVEL_ControlLegend _legend ,
                                 System.Drawing.Bitmap _bitmap   
                                )
        {
            // Same as the other constructor, but takes the System.Drawing bitmap directly.
            legend = _legend;
            viewer = legend.GIS_Viewer;
            bitmap = _bitmap;
            
            mode = DRAROVEL_ControlLegendMode.Layers;
            reverseOrder = false;
            rightToLeft = false;
            font  = SystemFonts.MessageBoxFont.Clone() as Font;
            foreColor = SystemColors.WindowText;
            compactView = false  ;
            
        }
        #endregion
        
        /// <summary>
        /// Draws _map with its top-left at (_x, _y). In right-to-left mode it mirrors x so the
        /// right edge sits at Width - _x; for example, width 400, _x 24 and a 28-pixel bitmap give
        /// x 348–372. The wrapper is freed in a finally block.
        /// </summary>
        private static void drawBitmap(
                                  ref LayerDrawState _ci , Int32        _x     , Int32        _y,
                                  System.Drawing.Bitmap                     _map
                             )
        {
            DRAROVEL_Bitmap bmp = new DRAROVEL_Bitmap();
            try
            {
                bmp.NativeBitmap = _map;
                System.Drawing.Rectangle r;

                if (_ci.owner.RightToLeft)
                    r = Rect(_ci.owner.bitmap.Width - _x - bmp.Width, _y, _ci.owner.bitmap.Width - _x, _y + bmp.Height);
                else
                    r = Rect(_x, _y, _x + bmp.Width, _y + bmp.Height);
                _ci.owner.renderer.CanvasDrawBitmap (bmp, r);
            }
            finally
            {
                object obj = bmp;
                FreeObject(ref obj);
            }
        }

        /// <summary>
        /// Draws one row per render zone, each with the zone's icon and its legend text, and
        /// advances _y by itemHeight per row. Text is drawn _offset to the right of the icon and
        /// _noRenderHeight below the row top.
        /// </summary>
        private static void drawZones(ref
                                    LayerDrawState _ci,
                                    DRAROVEL_ParamsSectionVector _params ,
                                    Int32 _x , Int32 _offset, ref Int32 _y,
                                    Int32 _noRenderHeight, Int32 _height, bool _extended
                                )
        {
            String s;
            System.Drawing.Point p;
            System.Drawing.Rectangle r;

            int cnt, negative;
            // Extended zones are requested from the icon factory with negative indices (-1, -2,
            // ...), normal zones with positive ones.
            if (_extended)
            {
                cnt = _params.Render.ZonesEx;
                negative = -1;
            }
            else
            {
                cnt = _params.Render.Zones;
                negative = 1;
            }

            // The count is used as an absolute value, so a negative zone count still draws that
            // many rows. Zero draws none.
            cnt = Math.Abs(cnt);
            for (int i = 1; i <= cnt; i ++)
            {
                // When the factory cannot set up a zone, no icon is drawn and a placeholder text
                // stands in for the legend.
                if (_ci.owner.iconFactory.SetParamsRenderer(_ci.lv, _params.InternalIndex, negative * i))
                {
                    drawBitmap(ref _ci, _x, _y + 1, _ci.owner.iconFactory.GetBitmap() as System.Drawing.Bitmap);
                    // The text comes from the factory's own layer params, which SetParamsRenderer
                    // has just set up for this zone.
                    s = _ci.owner.iconFactory.Layer.Params.Legend;
                }
                else
                {
                    s = "[ no data ]";
                }

                // Right-to-left text is measured so it can end at Width - _x - _offset.
                // Left-to-right text gets a rectangle that reaches the bitmap's right edge, so it
                // needs no measurement.
                if (_ci.owner.RightToLeft)
                {
                    p = _ci.owner.renderer.CanvasTextExtent(s);
                    r = Rect(_ci.owner.bitmap.Width - _x - _offset - p.X, _y + _noRenderHeight,
                                            _ci.owner.bitmap.Width - _x - _offset, _y + _noRenderHeight + _height);
                }
                else
                {
                    r = Rect(_x + _offset, _y + _noRenderHeight,
                                            _ci.owner.bitmap.Width, _y + _noRenderHeight + _height);
                }
                _ci.owner.renderer.CanvasDrawText(r, s);
                // Every zone row takes itemHeight, whether or not an icon was drawn.
                _y = _y + _ci.owner.itemHeight;
            }
        }

        /// <summary>
        /// Draws the normal and extended zone lists one after the other on shared y. Normal zones
        /// come first if MinVal &lt; MinValEx or MaxVal &lt; MaxValEx (for example, MinVal 0 and
        /// MinValEx 10); otherwise extended zones come first.
        /// </summary>
        private static void drawRenderZones(
                                  ref LayerDrawState _ci,
                                  DRAROVEL_ParamsSectionVector _params ,
                                  ref Int32 _y
                             )
        {
            if ((_params.Render.MinVal < _params.Render.MinValEx) || (_params.Render.MaxVal < _params.Render.MaxValEx))
            {
                drawZones(ref _ci, _params, _ci.l0 , _ci.owner.iconOffset,  ref _y,  _ci.owner.textMargin, _ci.owner.textHeight, false);
                drawZones(ref _ci, _params, _ci.l0 , _ci.owner.iconOffset,  ref _y,  _ci.owner.textMargin, _ci.owner.textHeight, true);
            }
            else
            {
                drawZones(ref _ci, _params, _ci.l0 , _ci.owner.iconOffset,  ref _y,  _ci.owner.textMargin, _ci.owner.textHeight, true);
                drawZones(ref _ci, _params, _ci.l0 , _ci.owner.iconOffset,  ref _y,  _ci.owner.textMargin, _ci.owner.textHeight, false);
            }
        }
        
        /// <summary>
        /// Lays out one vector params entry. It draws an optional title row, then marker, line,
        /// area and label icons or their render zone lists, then one row per chart slice. It then
        /// advances _order by the height used and draws the legend text relative to the starting y.
        /// </summary>
        private static void drawVectorItem(
                                  ref LayerDrawState _ci,
                                  DRAROVEL_LegendItemData _item_data
                                )
        {
            // Only Params items are drawn; any other type leaves _order unchanged.
            if (_item_data.DataType != DRAROVEL_LegendItemType.Params ) return ;

            // Stored for drawZones; the as cast gives null for a non-vector layer.
            _ci.lv = _ci._layer as DRAROVEL_LayerVector ;

            Int32 xoffset = 0, yoffset = 0;

            // A negative RowCount draws nothing and consumes no height.
            if (_item_data.RowCount >= 0)
            {
                // Icons start one indent right of the caption's indent. For a top-level layer
                // (caption level 0, items at level 1) with indent 9, l0 = 6 + 1*9 = 15, while the
                // caption starts at 6.
                _ci.l0 = 6 + (_ci._level * 2 - 1) * _ci.owner.indent;
                
                // y keeps the start row: it is used to compute the consumed height and to place
                // the legend text.
                int y = _ci._order;
                var iconfactory = _ci.owner.iconFactory;
                
                DRAROVEL_ParamsSectionVector lgn = _item_data.Params as DRAROVEL_ParamsSectionVector ;
                
                yoffset = y;
                // The canvas brush is set to white and the icon factory gets the same color.
                _ci.owner.renderer.CanvasBrush.Color = DRAROVEL_Color.White;
                iconfactory.SetColor(_ci.owner.renderer.CanvasBrush.Color);

                // With a non-empty legend and more than one feature, the icons start one
                // textHeight lower, leaving the row above for the legend text.
                if ((string.IsNullOrEmpty(lgn.Legend) == false) && (_item_data.FeatureCount > 1))
                    yoffset = yoffset + _ci.owner.textHeight;

                // Set when any static icon is drawn; it then closes the icon row with one extra
                // itemHeight.
                bool was_render = false;
                if (lgn.Marker.ShowLegend)
                {
                    iconfactory.IconType = DRAROVEL_LegendIconType.Marker;
                    
                    if (_item_data.RenderMarker)
                        drawRenderZones(ref _ci, lgn, ref yoffset );
                    else
                    {
                        iconfactory.SetParams(lgn);
                        drawBitmap(ref _ci, _ci.l0 + xoffset , yoffset + 1, iconfactory.GetBitmap() as System.Drawing.Bitmap);
                        
                        // With Render true, each static icon takes its own row. Otherwise icons
                        // sit side by side, each iconOffset to the right of the previous one.
                        if (_item_data.Render)
                            yoffset = yoffset + _ci.owner.itemHeight;
                        else
                            xoffset = xoffset + _ci.owner.iconOffset;

                        was_render  = true ;
                    }
                }

                if (lgn.Line.ShowLegend)
                {
                    iconfactory.IconType = DRAROVEL_LegendIconType.Line;

                    if (_item_data.RenderLine)
                        drawRenderZones(ref _ci, lgn, ref yoffset );
                    else
                    {
                        iconfactory.SetParams(lgn);
                        drawBitmap(ref _ci, _ci.l0 + xoffset , yoffset + 1, iconfactory.GetBitmap() as System.Drawing.Bitmap);
                        if (_item_data.Render)
                            yoffset = yoffset + _ci.owner.itemHeight;
                        else
                            xoffset = xoffset + _ci.owner.iconOffset;

                        was_render  = true ;
                    }
                }

                if (lgn.Area.ShowLegend)
                {
                    iconfactory.IconType = DRAROVEL_LegendIconType.Area;

                    if (_item_data.RenderArea)
                        drawRenderZones(ref _ci, lgn, ref yoffset );
                    else
                    {
                        iconfactory.SetParams(lgn);
                        drawBitmap(ref _ci, _ci.l0 + xoffset , yoffset + 1, iconfactory.GetBitmap() as System.Drawing.Bitmap);
                        if (_item_data.Render)
                            yoffset = yoffset + _ci.owner.itemHeight;
                        else
                            xoffset = xoffset + _ci.owner.iconOffset;

                        was_render  = true ;
                    }
                }
                
                // The label icon never advances x or y; only the was_render step below closes its
                // row.
                if (lgn.Labels.ShowLegend)
                {
                    iconfactory.IconType = DRAROVEL_LegendIconType.Label;
                    
                    if (_item_data.RenderLabel)
                        drawRenderZones(ref _ci, lgn, ref yoffset );
                    else
                    {
                        iconfactory.SetParams(lgn);
                        drawBitmap(ref _ci, _ci.l0 + xoffset , yoffset + 1, iconfactory.GetBitmap() as System.Drawing.Bitmap);
                        was_render  = true ;
                    }
                }

                // Example: marker and area icons with Render false sit side by side, and this adds
                // a single itemHeight for the row.
                if (was_render ) yoffset = yoffset + _ci.owner.itemHeight;

                // Chart slices are drawn only when the chart legend is shown and the chart map is
                // non-empty.
                if ((lgn.Chart.ShowLegend) && (IsStringEmpty(_item_data.ChartMap) == false))
                {
                    iconfactory.IconType = DRAROVEL_LegendIconType.Chart;
                    // Colors are copied once; the style is reassigned on every pass because the
                    // loop sets the factory's render chart.
                    iconfactory.Layer.Params.Chart.ColorsInternal = lgn.Chart.ColorsInternal;

                    // Position 0 of ChartMap is skipped. Each later position i holding '1' draws
                    // one slice row, using pattern LOCAL_ARR_CHART[i-1] and text ChartLegend[i-1].
                    // Pie style appends "3" to the pattern.
                    for (int i = 1; i < (_item_data.ChartMap?.Length ?? 0); ++i)
                    {
                        iconfactory.Layer.Params.Chart.Style = lgn.Chart.Style;
                        if (_item_data.ChartMap[i] == '1')
                        {
                            if (lgn.Chart.Style == DRAROVEL_ChartStyle.Pie)
                                iconfactory.Layer.Params.Render.Chart = _ci.LOCAL_ARR_CHART[i - 1 ] + "3";
                            else
                                iconfactory.Layer.Params.Render.Chart = _ci.LOCAL_ARR_CHART[i - 1 ];
                        }
                        else continue;

                        // The slice icon is drawn at l0 and its text at l0 + iconOffset, shifted
                        // down by textMargin. Each slice takes one itemHeight.
                        drawBitmap(ref _ci, _ci.l0, yoffset + 1, iconfactory.GetBitmap() as System.Drawing.Bitmap);
                        _ci.w = _ci.owner.renderer.CanvasTextExtent(_item_data.ChartLegend[i - 1]).X;
                        _ci.owner.renderer.CanvasDrawText(Rect(_ci.l0 + _ci.owner.iconOffset, yoffset + _ci.owner.textMargin,
                                                _ci.l0 + _ci.owner.iconOffset + _ci.w, yoffset + _ci.owner.textMargin + _ci.owner.textHeight),
                                    _item_data.ChartLegend[i - 1]);

                        yoffset = yoffset + _ci.owner.itemHeight;
                    }
                }
                
                // _order advances by exactly the height consumed since the starting y, which moves
                // the next item below this one.
                _ci._order = _ci._order + (yoffset - y);
                
                xoffset = 0;
                yoffset = 0;
                // With a single feature, the legend text sits beside the first icon: iconOffset to
                // the right and textMargin down. Otherwise it goes at (l0, y), in the title row
                // reserved above.
                if (_item_data.FeatureCount == 1)
                {
                    xoffset = _ci.owner.iconOffset;
                    yoffset = _ci.owner.textMargin;
                }
                
                if (IsStringEmpty(_item_data.Params.Legend) == false)
                {
                    _ci.w = _ci.owner.renderer.CanvasTextExtent(_item_data.Params.Legend).X;
                    if (_ci.owner.RightToLeft)
                        _ci.owner.renderer.CanvasDrawText(Rect(_ci.owner.bitmap.Width - _ci.l0 - xoffset - _ci.w, y + yoffset,
                                      _ci.owner.bitmap.Width - _ci.l0 - xoffset, y + yoffset + _ci.owner.textHeight),
                                      _item_data.Params.Legend);
                    else
                        _ci.owner.renderer.CanvasDrawText(Rect(_ci.l0 + xoffset, y + yoffset,
                                      _ci.l0 + xoffset + _ci.w, y + yoffset + _ci.owner.textHeight),
                                      _item_data.Params.Legend);
                }
            }
        }
        
        /// <summary>
        /// Draws one row per altitude zone of a pixel params entry: a color swatch iconSize wide
        /// and textHeight tall, followed by the zone text. Each drawn row advances _order by
        /// textHeight + spacing.
        /// </summary>
        private static void drawPixelItem(
                                  ref LayerDrawState _ci,
                                  DRAROVEL_LegendItemData _item_data
                                )
        {
            if (_item_data.DataType != DRAROVEL_LegendItemType.Params ) return ;
            
            // The params are cast to the pixel section; a non-pixel section gives null here.
            var pxl = (_item_data.Params as DRAROVEL_ParamsSectionPixel).Pixel ;

            var tokenizerv = new DRAROVEL_Tokenizer();

            try
            {
                int drawn = 0, i;
                DRAROVEL_Color color;
                // Same indent formula as vector items: one indent right of the layer caption.
                int l0 = 6 + (_ci._level * 2 - 1) * _ci.owner.indent;
                int y = _ci._order;

                for (i = 0; i < pxl.AltitudeMapZones.Count; i++)
                {
                    // Each zone string is split by the tokenizer. Token 2 is read as the color and
                    // token 3 as the text.
                    tokenizerv.ExecuteEx(pxl.AltitudeMapZones[i]);
                    // Zones with fewer than four tokens are skipped without using any height.
                    if (tokenizerv.Result.Count < 4) continue;

                    // An unparsable colour falls back to DRAROVEL_Color.None.
                    color = LorlaRel.NDK.__Global.ParamColor(tokenizerv.Result[2], DRAROVEL_Color.None);
                    _ci.owner.renderer.CanvasPen.Color = color;
                    _ci.owner.renderer.CanvasBrush.Color = color;

                    if (_ci.owner.RightToLeft)
                        _ci.owner.renderer.CanvasDrawRectangle(Rect(_ci.owner.bitmap.Width - l0 - _ci.owner.iconSize , _ci._order, 
                                                    _ci.owner.bitmap.Width - l0, _ci._order + _ci.owner.textHeight ));
                    else
                        _ci.owner.renderer.CanvasDrawRectangle(Rect(l0, _ci._order, l0 + _ci.owner.iconSize , _ci._order + _ci.owner.textHeight ));
                    // The pen and brush are reset after the swatch so the drawing that follows is
                    // not tinted by the zone color.
                    _ci.owner.renderer.CanvasPen.Color = DRAROVEL_Color.Black;
                    _ci.owner.renderer.CanvasBrush.Color = DRAROVEL_Color.White;

                    // The text starts spacing pixels right of the swatch and sits spacing/3
                    // (rounded) lower; with spacing 6, that is 2 pixels down.
                    _ci.w = _ci.owner.renderer.CanvasTextExtent(tokenizerv.Result[3]).X;
                    if (_ci.owner.RightToLeft)
                        _ci.owner.renderer.CanvasDrawText(
                                                                Rect(
                                                                        _ci.owner.bitmap.Width - l0 - _ci.owner.iconSize   - _ci.owner.spacing - _ci.w  ,
                                                                        (int)(
                                                                                _ci._order +
                                                                                RoundS(
                                                                                                        _ci.owner.spacing  / 3D
                                                                                                    )
                                                                            ),
                                                                        _ci.owner.bitmap.Width - l0 - _ci.owner.iconSize  - _ci.owner.spacing  ,
                                                                        (int)(
                                                                                _ci._order +
                                                                                RoundS(
                                                                                                        _ci.owner.spacing  / 3D
                                                                                                    ) +
                                                                                      _ci.owner.textHeight
                                                                            )
                                                                    ),
                                                                tokenizerv.Result[3]
                                                            );
                    else
                        _ci.owner.renderer.CanvasDrawText(
                                                                Rect(
                                                                        l0 + _ci.owner.iconSize  + _ci.owner.spacing  ,
                                                                        (int)
                                                                            (
                                                                                _ci._order +
                                                                                RoundS(
                                                                                                        _ci.owner.spacing  / 3D
                                                                                                    )
                                                                            ),
                                                                    l0 + _ci.owner.iconSize + _ci.owner.spacing + _ci.w,
                                                                    (int)(
                                                                             _ci._order +
                                                                             RoundS(
                                                                                                    _ci.owner.spacing  / 3D
                                                                                                 ) +
                                                                             _ci.owner.textHeight
                                                                         )
                                                                    ),
                                                                tokenizerv.Result[3]
                                                            );

                    // Example: textHeight 36 and spacing 6 advance the row by 42.
                    _ci._order = _ci._order + ( _ci.owner.textHeight + _ci.owner.spacing  );
                    drawn++;
                }
            }
            finally
            {
                object obj = tokenizerv;
                FreeObject(ref obj);
            }
        }
        
        /// <summary>
        /// Draws a group caption at the current level and, if the group is expanded, its subgroups
        /// and then its active, non-hidden layers one level deeper. All of them share the same y
        /// and level through the ref state.
        /// </summary>
        private static void drawGroup( ref GroupDrawState _ci, IGIS_HierarchyGroup _group )
        {
            // Past the bitmap bottom the group and its contents are skipped, and y stays
            // unchanged.
            if (_ci.ordr > _ci.owner.bitmap.Height) return ;
            System.Drawing.Point p ;
            _ci.w = _ci.owner.renderer.CanvasTextExtent(_group.Caption).X;
            // In left-to-right mode the caption rectangle reaches the bitmap's right edge, so only
            // right-to-left placement uses the measured width.
            if (_ci.owner.RightToLeft)
                _ci.owner.renderer.CanvasDrawText(Rect(_ci.owner.bitmap.Width - 6 - _ci.lvl * 2 * _ci.owner.indent - _ci.w, _ci.ordr + 3,
                    _ci.owner.bitmap.Width - 6 - _ci.lvl * 2 * _ci.owner.indent, _ci.ordr + 3 + _ci.owner.textHeight), _group.Caption);
            else
                _ci.owner.renderer.CanvasDrawText(Rect(6 + _ci.lvl * 2 * _ci.owner.indent, _ci.ordr + 3,
                    _ci.owner.bitmap.Width, _ci.ordr + 3 + _ci.owner.textHeight), _group.Caption);

            _ci.ordr = _ci.ordr + _ci.owner.textHeight;

            // A collapsed group shows only its caption. Without a legend, every group counts as
            // expanded.
            if (_ci.owner.legend != null)
            {
                if (!_ci.owner.legend.IsExpanded(_group)) return ;
            }

            _ci.lvl = _ci.lvl + 1;
            for (int i = 0; i < _group.GroupsCount; i++)
            {
                drawGroup(ref _ci, _group[i]);
            }

            for (int i = 0; i < _group.LayersCount; i++)
            {
                // Layers are cast with as, so a group layer that is not a DRAROVEL_Layer gives
                // null here.
                if (((_group.get_Layers(i) as DRAROVEL_Layer).HideFromLegend == true) || 
                    ((_group.get_Layers(i) as DRAROVEL_Layer).Active == false ))                    
                    continue;

                // drawLayer advances the shared y and restores the level it was given.
                _ci.owner.drawLayer((_group.get_Layers(i) as DRAROVEL_Layer) , -1, ref _ci.ordr, ref _ci.lvl);
            }

            // The level is restored so sibling groups keep the same indent.
            _ci.lvl = _ci.lvl - 1;
        }
        

        #region public routines

        /// <summary>
        /// Destroy the object.
        /// </summary>
        protected internal void Dispose()
        {
        }

        /// <summary>
        /// Paint legend.
        /// </summary>
        public void Draw(

        )

        {
            // Both arguments are zero, so the viewer's PPI is used.
            Draw(0, 0);
        }

        /// <summary>
        /// Draw the legend items.
        /// </summary>
        /// <param name="_scale">
        /// Required map scale - to be used for tiled layers.
        /// If 0 zoom level will be set to the most detailed.
        /// </param>
        /// <param name="_ppi">
        /// Required PPI off the resulting image(600 for 600 dota per inch).
        /// If 0 current screen PPI will be used.
        /// </param>
        public void Draw
            (
                double       _scale ,
                int          _ppi
                )
        {
                // Without a viewer the bitmap is left untouched.
                if (viewer == null)
                    return;

                var ppi = (_ppi == 0) ? viewer.PPI : _ppi;
                var fontScale = viewer.FontScale;

                // Metrics scale with ppi/96. Example: ppi 192 and Font.Size 9 give scale 2,
                // scaledFontSize 18, textHeight 36, iconSize 56, itemHeight 64 (32 compact),
                // iconOffset 64, spacing 6 and indent 18.
                var ppi_scale = ppi / 96.0;
                var scaledFontSize = (int)RoundS(Font.Size * ppi_scale);
                // Both terms round the same product, so textHeight is twice the scaled font size.
                textHeight = (Int32)(scaledFontSize + RoundS(Font.Size * ppi_scale));
                iconSize = (Int32)RoundS(28 * ppi_scale);
                if (this.CompactView)
                    itemHeight = (Int32)RoundS(16 * ppi_scale);
                else
                    itemHeight = (Int32)RoundS(32 * ppi_scale);
                iconOffset = (Int32)RoundS(32 * ppi_scale);
                if (this.CompactView)
                    textMargin = (Int32)RoundS(2 * ppi_scale);
                else            
                    textMargin = (Int32)(RoundS((iconSize - scaledFontSize) / 2.0) - scaledFontSize / 3);
                spacing = (Int32)RoundS(3 * ppi_scale);
                indent = (Int32)RoundS(Font.Size * ppi_scale);

                // A new renderer and icon factory are built on every call; the finally block below
                // frees them.
                renderer = new DRAROVEL_RendererWinForms();
                iconFactory = new DRAROVEL_LegendIconFactory(iconSize, CompactView);

                var ctx = new DRAROVEL_RendererContext();

                try
                {

                // The context uses the target bitmap as its base map, so the renderer draws
                // straight into it.
                ctx.AssignBaseMap(bitmap, false );

                renderer.CreateContext( null, null, ctx, LorlaRel.RTL.__Global.Point(0, 0), bitmap.Width, bitmap.Height, ppi, fontScale );
                renderer.BeforeDraw();

                // This font and the white pen and brush serve the full-bitmap fill that clears
                // earlier content. drawLayer later applies Font before drawing layer captions.
                renderer.CanvasFont.Name = "Tahoma";
                renderer.CanvasFont.Size = 8;
                renderer.CanvasPen.Color = DRAROVEL_Color.White;
                renderer.CanvasBrush.Color = DRAROVEL_Color.White;
                var rect = Rect(0, 0, bitmap.Width, bitmap.Height);
                renderer.CanvasDrawRectangle(rect);

                // Icons are produced at the output PPI so they match the scaled metrics.
                iconFactory.CustomPPI = ppi;

                if (this.Mode == DRAROVEL_ControlLegendMode.Layers)
                    drawLayers();
                else
                    drawGroups();

                // These calls are skipped if drawing throws; the finally block still frees the
                // factory, renderer and context.
                renderer.AfterDraw();
                renderer.ReleaseContext();
                }
                finally
                {
                    // FreeObject takes a ref, so its result is written back into the fields
                    // afterwards.
                    object obj = iconFactory;
                    FreeObject(ref obj);
                    iconFactory = obj as DRAROVEL_LegendIconFactory;
                    obj = renderer;
                    FreeObject(ref obj);
                    renderer = obj as DRAROVEL_RendererAbstract;
                    obj = ctx;
                    FreeObject(ref obj);
                }
        }
        #endregion
#region public properties
        /// <summary>
        /// Display mode of the legend (see option Mode in control legend).
        /// </summary>
        /// <remarks>
        /// This property is global for whole legend object.
        /// </remarks>
        public DRAROVEL_ControlLegendMode Mode
        {
            get {
                // Reads the legend control's Mode when one is attached.
                return getMode();
            }
            set {
                // Stored only when no legend is attached; the constructors store the legend they
                // are given.
                setMode(value);
            }
        }
        /// <summary>
        /// Display order of layers on the legend if set to Layers (see option Mode
        /// in control legend).
        /// </summary>
        /// <remarks>
        /// This property is global for whole legend object.
        /// </remarks>
        public bool ReverseOrder
        {
            get {
                // Chooses which end of the viewer's item list drawLayers starts from.
                return getReverseOrder();
            }
            set {
                setReverseOrder(value);
            }
        }
        /// <summary>
        /// If true then RightToLeft orientation in effect.
        /// </summary>
        public bool RightToLeft
        {
            get {
                // Mirrors every x position against the bitmap width when true.
                return getRightToLeft();
            }
            set {
                setRightToLeft(value);
            }
        }
        /// <summary>
        /// Current font for the legend.
        /// </summary>
        public Font Font
        {
            get {
                // Font size drives textHeight, indent and the scaled font size in Draw.
                return getFont();
            }
            set {
                // Dereferences the value to clone it when no legend is attached.
                setFont(value);
            }
        }
        /// <summary>
        /// Standard control interchangeable fore color.
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            get {
                return getForeColor();
            }
            set {
                // The color becomes the canvas font color in drawLayer.
                setForeColor(value);
            }
        }
        /// <summary>
        /// If true then compact view becomes active.
        /// </summary>
        /// <remarks>
        /// This property is global for whole legend object.
        /// </remarks>
        public bool CompactView
        {
            get {
                // Changes itemHeight and textMargin in Draw, and is passed to the icon factory.
                return getCompactView();
            }
            set {
                // Rebuilds the icon factory only on an actual change and only without a legend.
                setCompactView(value);
            }
        }
#endregion
    }
}
