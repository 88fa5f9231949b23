/*
 * Draws a measuring crosshair: a horizontal and a vertical line with tick marks spaced a fixed
 * number of millimetres apart, plus a label showing that spacing. The millimetre size of the whole
 * image comes from the pipe diameter and the PicWidth, PicHeight, Distance and Offset values of a
 * camera section in the configuration, and is recomputed in the constructor and whenever
 * PipeDiameter or Camera is set. Draw turns millimetres into pixels using the clip size of the
 * Graphics it gets and stores the result in SizeX and SizeY. Remove repaints the same lines, ticks
 * and label area in the removal colour, reusing those stored pixel sizes, so it expects a Draw on
 * a surface of the same size before it.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ValvaRia.VideoOverlay
{
    /// <summary>
    ///  CrossHair
    /// </summary>
    public class GDICrosshair : GDIObject
    {
        /// <summary>
        /// Marker size
        /// </summary>
        private int m_MarkerSizeX = 10;
        /// <summary>
        /// Half-length in pixels of the ticks on the vertical axis; like m_MarkerSizeX it grows
        /// from 10 to 16 in the constructor when outlining is on, so that the coloured ticks, drawn
        /// 3 pixels shorter, still sit inside the outline.
        /// </summary>
        private int m_MarkerSizeY = 10;
        /// <summary>
        /// Width
        /// </summary>
        private int m_Width = 40;
        /// <summary>
        /// Height
        /// </summary>
        private int m_Height = 40;
        /// <summary>
        /// Pipe diameter mm
        /// </summary>
        private int m_PipeDiameter = 200;
        /// <summary>
        /// font
        /// </summary>
        private Font fnt;
        /// <summary>
        /// font
        /// </summary>
        private float m_FontSize=20;
        /// <summary>
        /// StringFormat
        /// </summary>
        private StringFormat m_StringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
        /// <summary>
        /// Marker scaling
        /// </summary>
        private int m_MarkerScale=5;

        /// <summary>
        /// Configuration section for the camera; the four values below are used until that section
        /// supplies others.
        /// </summary>
        private string m_CameraName = "";
        private float m_PicWidth = 20;
        private float m_PicHeight = 17;
        private float m_Distance = 25;
        private float m_Offset = 4;

        /// <summary>
        /// Physical width and height in millimetres of the whole picture; Draw divides them by the
        /// clip size to get millimetres per pixel.
        /// </summary>
        private float m_ImgWidth_mm, m_ImgHeight_mm;

        /// <summary>
        /// Width of crosshair
        /// </summary>
        public int Width 
        { 
            get { return m_Width; } 
            set { 
                // Width is in millimetres; Draw converts it to pixels, so a new value shows only
                // at the next Draw.
                m_Width = value;
                m_cfg.Set("GDICrosshair", "Width", m_Width);
            } 
        }

        /// <summary>
        /// Width of crosshair
        /// </summary>
        public int Height 
        { 
            get { return m_Height; } 
            set { 
                m_Height = value;
                m_cfg.Set("GDICrosshair", "Height", m_Height); 
            } 
        }

        /// <summary>
        /// Do we want to draw an aoutline around the object to make it easier to see on bright or dark backgrounds??
        /// </summary>
        public bool Outline 
        {
            get { return m_UseOutline; }
            set {
                m_UseOutline = value;
                m_cfg.Set("GDICrosshair", "Outline", value);
                
            }
        }

        /// <summary>
        /// Width of pipe
        /// </summary>
        public int PipeDiameter
        {
            get { return m_PipeDiameter; }
            set
            {
                m_PipeDiameter = value;
                m_cfg.Set("GDICrosshair", "PipeDiameter", m_PipeDiameter);
                // Integer division truncates before the offset is taken: 200 / 20 - 4 = 6, so the
                // width is 6 * 20 / 25 * 10 = 48 mm and the height 6 * 17 / 25 * 10 = 40.8 mm; 210
                // gives the same result as 200.
                float scale = m_PipeDiameter / 20 - m_Offset;
                m_ImgWidth_mm = scale * m_PicWidth / m_Distance * 10f;
                m_ImgHeight_mm = scale * m_PicHeight / m_Distance * 10f;
            }
        }

        public string[] Cameras
        {
            get 
            {
                int N = 0;
                // The sorted order of the returned names is kept in the result.
                string[] sectionNames = m_cfg.GetSectionNames(true); // sorted
                if (sectionNames == null) return new string[]{};

                for (int i = 0; i < sectionNames.Length; i++)
                {
                    // Only names beginning with "Cam" count; others are nulled in place so the
                    // copy loop below can skip them, which changes the array GetSectionNames
                    // returned.
                    if (sectionNames[i].StartsWith("Cam")) N++;
                    else sectionNames[i] = null;
                }
                string[] Cams = new string[N];
                N = 0;
                foreach (string s in sectionNames) if (s != null) Cams[N++] = s;

                return Cams;
            }
        }

        public string Camera
        {
            get { return m_CameraName; }
            set 
            {
                m_CameraName = value;
                m_cfg.Set("GDICrosshair", "CameraName", m_CameraName);
                // The current values serve as defaults, so a key missing from the new camera's
                // section keeps the value of the previous camera.
                m_PicWidth = m_cfg.GetFloat(m_CameraName, "PicWidth", m_PicWidth);
                m_PicHeight = m_cfg.GetFloat(m_CameraName, "PicHeight", m_PicHeight);
                m_Distance = m_cfg.GetFloat(m_CameraName, "Distance", m_Distance);
                m_Offset = m_cfg.GetFloat(m_CameraName, "Offset", m_Offset);
                // The same formula appears in PipeDiameter and the constructor; all three must
                // stay alike.
                float scale = m_PipeDiameter / 20 - m_Offset;
                m_ImgWidth_mm = scale * m_PicWidth / m_Distance * 10f;
                m_ImgHeight_mm = scale * m_PicHeight / m_Distance * 10f;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="PosX">Position X</param>
        /// <param name="PosY">Position Y</param>
        /// <param name="DrawColor">Color of text</param>
        /// <param name="BackColor">Color of backgeound</param>
        public GDICrosshair(float PosX, float PosY, Color DrawColor, Color BackColor, Color RemoveColor)
            : base(PosX, PosY, DrawColor, BackColor, RemoveColor)
        {
            // The cloned format belongs to this object alone, so changing its flags here touches
            // no other user; MeasureTrailingSpaces makes MeasureString in Remove include trailing
            // spaces.
            m_StringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces|StringFormatFlags.LineLimit;
            m_MarkerScale = m_cfg.GetInt("GDICrosshair", "MarkerScale", m_MarkerScale);
            m_Width = m_cfg.GetInt("GDICrosshair", "Width", m_Width);
            m_Height = m_cfg.GetInt("GDICrosshair", "Height", m_Height);
            m_PipeDiameter = m_cfg.GetInt("GDICrosshair", "PipeDiameter", m_PipeDiameter);
            m_FontSize = m_cfg.GetFloat("GDICrosshair", "FontSize", m_FontSize);
            // Font size is read before the font is built; a later change of FontSize in the
            // configuration only takes effect in a new instance.
            fnt = new Font( FontFamily.GenericMonospace, m_FontSize, FontStyle.Bold);
            m_UseOutline = m_cfg.GetBool("GDICrosshair", "Outline", m_UseOutline);
            // The marker sizes are widened only here, so switching Outline on or off afterwards
            // leaves the tick lengths as they were at construction.
            if (m_UseOutline)
            {
                m_MarkerSizeX += 6;
                m_MarkerSizeY += 6;
            }

            m_CameraName = m_cfg.GetString("GDICrosshair", "CameraName", m_CameraName);
            m_PicWidth = m_cfg.GetFloat(m_CameraName, "PicWidth", m_PicWidth);
            m_PicHeight = m_cfg.GetFloat(m_CameraName, "PicHeight", m_PicHeight);
            m_Distance = m_cfg.GetFloat(m_CameraName, "Distance", m_Distance);
            m_Offset = m_cfg.GetFloat(m_CameraName, "Offset", m_Offset);
            float scale = m_PipeDiameter / 20 - m_Offset;
            m_ImgWidth_mm = scale * m_PicWidth / m_Distance * 10f;
            m_ImgHeight_mm = scale * m_PicHeight / m_Distance * 10f;
        }
        
        /// <summary>
        /// Draw object
        /// </summary>
        /// <param name="g">Graphics to draw on</param>
        public override void Draw(Graphics g)
        {
            if(g==null)return;

            g.CompositingMode = CompositingMode.SourceOver;
            float i;

            // The clip bounds stand for the picture size; with a 480-pixel wide clip and 48 mm
            // width, scale_x is about 0.1 mm per pixel.
            float img_width = g.VisibleClipBounds.Width;
            float img_height = g.VisibleClipBounds.Height;
            float scale_x = m_ImgWidth_mm / img_width;
            float scale_y = m_ImgHeight_mm / img_height;

            // With scale_x of 0.1, a 40 mm width becomes about 400 pixels and a 5 mm marker scale
            // puts ticks about 50 pixels apart.
            SizeX = m_Width / scale_x;
            SizeY = m_Height / scale_y;

            if (m_UseOutline)
            {
                // draw lines several times to make it nice - first black(ish) for outline and then color
                g.DrawLine(m_OutlinePen, PosX - SizeX / 2, PosY, PosX + SizeX / 2, PosY);
                i = 0;   
                // Ticks go out symmetrically from the centre: with SizeX of 400 and spacing of 50
                // they fall at 0, 50, 100 and 150 on both sides, the centre one twice; a negative
                // SizeX, from a negative millimetre size, skips the loop.
                while(i<SizeX/2)
                {
                    g.DrawLine(m_OutlinePen, PosX - i, PosY - m_MarkerSizeX, PosX - i, PosY + m_MarkerSizeX);
                    g.DrawLine(m_OutlinePen, PosX + i, PosY - m_MarkerSizeX, PosX + i, PosY + m_MarkerSizeX);
                    i += m_MarkerScale / scale_x;
                }
                g.DrawLine(m_OutlinePen, PosX, PosY - SizeY / 2, PosX, PosY + SizeY / 2);
                i = 0;   
                while(i<SizeY/2)
                {
                    g.DrawLine(m_OutlinePen, PosX - m_MarkerSizeY, PosY - i, PosX + m_MarkerSizeY, PosY - i);
                    g.DrawLine(m_OutlinePen, PosX - m_MarkerSizeY, PosY + i, PosX + m_MarkerSizeY, PosY + i);
                    i += m_MarkerScale / scale_y;
                }
                        
                // The coloured pass is 3 pixels shorter at each end and, with its 5-pixel pen
                // inside the 11-pixel outline pen, leaves a 3-pixel border all round.
                g.DrawLine(m_DrawPen, PosX - SizeX / 2 + 3, PosY, PosX + SizeX / 2-3, PosY);
                i = 0;   
                while(i<SizeX/2)
                {
                    g.DrawLine(m_DrawPen, PosX - i, PosY - m_MarkerSizeX + 3, PosX - i, PosY + m_MarkerSizeX - 3);
                    g.DrawLine(m_DrawPen, PosX + i, PosY - m_MarkerSizeX + 3, PosX + i, PosY + m_MarkerSizeX - 3);
                    i += m_MarkerScale / scale_x;
                }
                g.DrawLine(m_DrawPen, PosX, PosY - SizeY / 2 + 3, PosX, PosY + SizeY / 2 - 3);
                i = 0;   
                while(i<SizeY/2)
                {
                    g.DrawLine(m_DrawPen, PosX - m_MarkerSizeY + 3, PosY - i, PosX + m_MarkerSizeY - 3, PosY - i);
                    g.DrawLine(m_DrawPen, PosX - m_MarkerSizeY + 3, PosY + i, PosX + m_MarkerSizeY - 3, PosY + i);
                    i += m_MarkerScale / scale_y;
                }
                
                // Make a GraphicsPath to do the text outline
                using (GraphicsPath gp = new GraphicsPath())
                {
                    // The label sits one tick spacing right of the centre and 40 pixels up; style
                    // 1 is bold, and the path is stroked with the outline pen before being filled
                    // so the fill covers the inner half of the stroke.
                    gp.AddString(m_MarkerScale.ToString(), FontFamily.GenericMonospace, 1, fnt.Size + OUTLINE_FONT_INCREASE, new PointF(PosX + m_MarkerScale / scale_x, PosY - 40), m_StringFormat);
                    g.DrawPath(m_OutlinePenText, gp);
                    g.FillPath(m_DrawBrush, gp);
                }
            }
            else
            {
                g.DrawLine(m_DrawPen, PosX - SizeX / 2, PosY, PosX + SizeX / 2, PosY);
                i = 0;   
                while(i<SizeX/2)
                {
                    g.DrawLine(m_DrawPen, PosX - i, PosY - m_MarkerSizeX, PosX - i, PosY + m_MarkerSizeX);
                    g.DrawLine(m_DrawPen, PosX + i, PosY - m_MarkerSizeX, PosX + i, PosY + m_MarkerSizeX);
                    i += m_MarkerScale / scale_x;
                }
                g.DrawLine(m_DrawPen, PosX, PosY - SizeY / 2, PosX, PosY + SizeY / 2);
                i = 0;   
                while(i<SizeY/2)
                {
                    g.DrawLine(m_DrawPen, PosX - m_MarkerSizeY, PosY - i, PosX + m_MarkerSizeY, PosY - i);
                    g.DrawLine(m_DrawPen, PosX - m_MarkerSizeY, PosY + i, PosX + m_MarkerSizeY, PosY + i);
                    i += m_MarkerScale / scale_y;
                }
                // Without outlining the label is drawn directly with the font, at the same place
                // as the outlined one.
                g.DrawString(m_MarkerScale.ToString(), fnt, m_DrawBrush, PosX + m_MarkerScale / scale_x, PosY - 40, m_StringFormat);
            }
            visible=true;
        }

        /// <summary>
        /// Remove object
        /// </summary>
        /// <param name="g">Graphics to remove</param>
        public override void Remove(Graphics g)
        {
            if(g==null)return;

            // SourceCopy makes the removal colour, alpha included, replace the pixels instead of
            // blending over them.
            g.CompositingMode= CompositingMode.SourceCopy;
            float i;

            float img_width = g.VisibleClipBounds.Width;
            float img_height = g.VisibleClipBounds.Height;
            float scale_x = m_ImgWidth_mm / img_width;
            float scale_y = m_ImgHeight_mm / img_height;
            Pen pen;
            // The wider outline removal pen covers both the outline and the coloured strokes drawn
            // inside it.
            if (m_UseOutline) pen = m_OutlineRemovePen; else pen = m_RemovePen;
            // SizeX and SizeY are not recomputed here; they are the pixel sizes stored by the last
            // Draw, while the tick spacing comes from the current clip size.
            g.DrawLine(pen, PosX - SizeX / 2, PosY, PosX + SizeX / 2, PosY);
            i = 0;   
            while(i<SizeX/2)
            {
                g.DrawLine(pen, PosX - i, PosY - m_MarkerSizeX, PosX - i, PosY + m_MarkerSizeX);
                g.DrawLine(pen, PosX + i, PosY - m_MarkerSizeX, PosX + i, PosY + m_MarkerSizeX);
                i += m_MarkerScale / scale_x;
            }
            g.DrawLine(pen, PosX, PosY - SizeY / 2, PosX, PosY + SizeY / 2);
            i = 0;   
            while(i<SizeY/2)
            {
                g.DrawLine(pen, PosX - m_MarkerSizeY, PosY - i, PosX + m_MarkerSizeY, PosY - i);
                g.DrawLine(pen, PosX - m_MarkerSizeY, PosY + i, PosX + m_MarkerSizeY, PosY + i);
                i += m_MarkerScale / scale_y;
            }
            // Fill the bounding rectangle of the text with the removal color - allowing for the
            // longer text as the marker length varies.
            if (m_UseOutline)
            {
                // Because the outline goes outside the bounding rect, we need to account for it
                using (GraphicsPath gp = new GraphicsPath())
                {
                    // The path is rebuilt exactly as in Draw so its bounds match the drawn text.
                    gp.AddString(m_MarkerScale.ToString(), FontFamily.GenericMonospace, 1, fnt.Size + OUTLINE_FONT_INCREASE, new PointF(PosX + m_MarkerScale / scale_x, PosY - 40), m_StringFormat);
                    RectangleF rf = gp.GetBounds();
                    // The text outline pen is 6 pixels wide, so the stroke reaches 3 pixels beyond
                    // the path bounds; growing the rectangle by 4 on each side covers it.
                    rf.X -= 4;
                    rf.Y -= 4;
                    rf.Width += 8;
                    rf.Height += 8;
                    g.FillRectangle(m_RemoveBrush, rf);
                }

            }
            else
            {
                // The 99999 width leaves room for the label on one line; one extra pixel of width
                // is added to the fill.
                SizeF size = g.MeasureString(m_MarkerScale.ToString(), fnt,99999, m_StringFormat);
                g.FillRectangle(m_RemoveBrush, PosX + m_MarkerScale / scale_x, PosY - 40, size.Width + 1, size.Height);     
            }
            visible=false;
        }

        /// <summary>
        /// Set values
        /// </summary>
        /// <param name="valIndex">Index of value</param>
        /// <param name="value">Value to set</param>
        protected override void SetValue(int valIndex, float value)
        {
            switch(valIndex)
            {
                case 1:
                    // The marker scale is at least 3 and is truncated to an integer, so 4.7
                    // becomes 4.
                    if(value < 3)value = 3;
                    m_MarkerScale = (int)value;
                    break;
                case 2:
                    // Values below 30 are raised to 30 and set both pixel sizes; the base SetValue
                    // with a Graphics removes and redraws a visible crosshair around this change.
                    if(value < 30) value = 30;
                    SizeX = value;
                    SizeY = value;
                    break;
            }
        }

		/// <summary>
        /// Get values
        /// </summary>
        /// <param name="valIndex">Index of value</param>
        /// <returns></returns>
        public override float GetValue(int valIndex)
        {
            switch(valIndex)
            {
                case 1:
                    return m_MarkerScale;
                case 2:
                    // SizeX is in pixels as last set by Draw or by index 2.
                    return SizeX;
            }
            // Any other index returns 0.
            return 0.0f;
        }
    }
}
