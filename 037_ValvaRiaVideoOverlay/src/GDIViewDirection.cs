/*
 * Draws a round direction indicator onto a GDI+ surface and erases it again, driven by four
 * numeric inputs that SetValue stores: view direction, rotation, a horizontal/vertical angle and a
 * unit selector. Draw paints the outer circle and then either a pie-shaped wedge (symbol type 0)
 * or an offset dot with a short radial line (symbol type 1), optionally a red marker and a
 * two-line text readout. Remove paints over the same areas with the remove pen and brush, and
 * measures the text that the last Draw left in the Text buffer. Remove computes the dot position
 * from the current values, so it has to run before SetValue changes them. Settings are loaded from
 * m_cfg in the constructor, and most property setters write their new value straight back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace ValvaRia.VideoOverlay
{
    public class GDIViewDirection : GDIObject
    {
        const int TEXT_OFFSET = 5;		// Distance of text to symbol
        /// <summary>
        /// Affects only the outer ring pen, which the constructor builds from the draw pen's color
        /// and width; the wedge, dot and text keep using the base draw pen and brush.
        /// </summary>
        public Color CircleColor
        {
            get { return m_CirclePen.Color; }
            set { m_CirclePen.Color = value; }
        }
        #region Properties
        /// <summary>
        /// Negative values are ignored. The value is kept in memory only and is not written back to
        /// m_cfg.
        /// </summary>
        public int ZeroRange
        {
            get { return m_ZeroPositionRange; }
            set { if (value >= 0) m_ZeroPositionRange = value; }
        }
        /// <summary>
        /// Any integer is accepted and saved. Draw knows only 0 and 1; any other value draws just
        /// the outer circle plus the optional back fill, red marker and text.
        /// </summary>
        public int SymbolType
        {
            get { return m_SymbolType; }
            set { m_SymbolType = value; m_cfg.Set(GDIObjectSettings.sViewDirection, GDIObjectSettings.kSymbolType, m_SymbolType); }
        }
        public bool ShowPanTiltValues
        {
            get { return m_WriteValuesAsText; }
            set { m_WriteValuesAsText = value; m_cfg.Set(GDIObjectSettings.sViewDirection, GDIObjectSettings.kWriteValuesAsText, m_WriteValuesAsText); }
        }
        public bool UseBackColor
        {
            get { return m_UseBackColor; }
            set { m_UseBackColor = value; m_cfg.Set(GDIObjectSettings.sViewDirection, GDIObjectSettings.kUseBackColor, m_UseBackColor); }
        }
        /// <summary>
        /// Rebuilds m_fnt on every set, so the next Draw measures and renders with the new size.
        /// </summary>
        public float FontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; m_cfg.Set(GDIObjectSettings.sViewDirection, GDIObjectSettings.kFontSize, m_FontSize); m_fnt = new Font(FontFamily.GenericMonospace, m_FontSize, FontStyle.Bold); }
        }
        /// <summary>
        /// Values outside 0..3 are silently dropped here. A value loaded from config in the
        /// constructor is not range-checked, and Draw's default case then lays it out like 0. In
        /// Draw, 0 puts the text to the left of the circle, 1 above it, 2 to the right and 3 below
        /// it.
        /// </summary>
        public int TextPosition
        {
            get { return m_TextPosition; }
            set { if (value >= 0 && value <= 3) { m_TextPosition = value; m_cfg.Set(GDIObjectSettings.sViewDirection, GDIObjectSettings.kTextPosition, m_TextPosition); } }
        }
        /// <summary>
        /// Sets both axes so the symbol stays a circle; the int cast truncates before saving.
        /// </summary>
        public int Size
        {
            get { return (int)SizeX; }
            set { SizeX = value; SizeY = value; m_cfg.Set(GDIObjectSettings.sViewDirection, GDIObjectSettings.kSize, (int)SizeX); }
        }
        public bool Outline
        {
            get { return m_UseOutline; }
            set { m_UseOutline = value; m_cfg.Set(GDIObjectSettings.sViewDirection, GDIObjectSettings.kOutline, value); }
        }
        public bool ShowVideoBottom
        {
            get { return m_ShowVideoBottom; }
            set { m_ShowVideoBottom = value; m_cfg.Set(GDIObjectSettings.sViewDirection, GDIObjectSettings.kShowVideoBottom, value); }
        }
        #endregion

        /// <summary>
        /// Reused between calls: Draw rebuilds it each time, and Remove measures the same contents
        /// to find the text area to erase.
        /// </summary>
        private StringBuilder Text = new StringBuilder(50);
        /// <summary>
        /// A private copy whose flags the constructor extends; it is used for both measuring and
        /// drawing, so the measured box matches the drawn text.
        /// </summary>
        private StringFormat m_StringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();

        /// <summary>
        /// Band in degrees around zero within which an angle counts as centered. With 3, an angle
        /// of 2 hides the wedge and draws the small inner circle instead, while 5 shows the wedge.
        /// </summary>
        private int m_ZeroPositionRange = 3;
        /// <summary>
        /// Angle when arrows are drawn
        /// </summary>
        private float m_MarkerAngle = 40;

        float m_FontSize = 14;

        /// <summary>
        /// 0 - right from image
        /// 1 - above image
        /// 2 - left frim image
        /// 3 - under image
        /// </summary>
        int m_TextPosition = 3;

        /// <summary>
        /// 0 - Arrow with solid color
        /// 1 - Symbol with distance related to vertical movement
        /// </summary>
        int m_SymbolType;
        /// <summary>
        /// Loaded from config only; it adds a rectangle around plain (non-outline) text.
        /// </summary>
        bool m_DrawTextBorder;
        /// <summary>
        /// Both offsets are added after the position switch, so they shift the text in every
        /// TextPosition.
        /// </summary>
        int m_TextOffsetX;
        int m_TextOffsetY;

        private bool m_WriteValuesAsText = true;

        /// <summary>
        /// Kept within -180..180 by SetValue, e.g. 270 is stored as -90.
        /// </summary>
        private float m_ViewDirection;
        private float m_RotationAngle;
        /// <summary>
        /// Normalized copy of the rotation, used for the wedge and line visibility test and for the
        /// red marker; m_RotationAngle keeps the raw value for the text.
        /// </summary>
        private float m_RotationAngleCalc;
        /// <summary>
        /// Not normalized. In symbol type 1 its absolute value sets how far the dot sits from the
        /// center.
        /// </summary>
        private float m_HorVertAngle;

        bool m_UseBackColor;
        Font m_fnt;
        /// <summary>
        /// Prefix of the second text line; it stays "x" until SetValue index 4 receives 0 or 1.
        /// </summary>
        string m_HVSymbol = "x";

        Pen m_CirclePen;

        bool m_ShowVideoBottom;

        /// <summary>
        /// The base constructor sets the position and colors. Each setting is then loaded from
        /// m_cfg, using the current field value as the default, before the pen and font that depend
        /// on those settings are created.
        /// </summary>
        public GDIViewDirection(float PosX, float PosY, Color DrawColor, Color BackColor, Color RemoveColor)
            : base(PosX, PosY, DrawColor, BackColor, RemoveColor)
        {
            // MeasureTrailingSpaces makes measured widths include spaces, and LineLimit lays out
            // only whole lines.
            m_StringFormat.FormatFlags = m_StringFormat.FormatFlags | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit;

            m_MarkerAngle = m_cfg.GetFloat(GDIObjectSettings.sViewDirection, GDIObjectSettings.kMarkerAngle, m_MarkerAngle);
            m_ZeroPositionRange = m_cfg.GetInt(GDIObjectSettings.sViewDirection, GDIObjectSettings.kZeroPositionRange, m_ZeroPositionRange);
            m_SymbolType = m_cfg.GetInt(GDIObjectSettings.sViewDirection, GDIObjectSettings.kSymbolType, m_SymbolType);
            m_WriteValuesAsText = m_cfg.GetBool(GDIObjectSettings.sViewDirection, GDIObjectSettings.kWriteValuesAsText, m_WriteValuesAsText);
            m_FontSize = m_cfg.GetFloat(GDIObjectSettings.sViewDirection, GDIObjectSettings.kFontSize, m_FontSize);
            m_DrawTextBorder = m_cfg.GetBool(GDIObjectSettings.sViewDirection, GDIObjectSettings.kDrawTextBorder, m_DrawTextBorder);
            m_TextPosition = m_cfg.GetInt(GDIObjectSettings.sViewDirection, GDIObjectSettings.kTextPosition, m_TextPosition);
            m_TextOffsetX = m_cfg.GetInt(GDIObjectSettings.sViewDirection, GDIObjectSettings.kTextOffsetX, m_TextOffsetX);
            m_TextOffsetY = m_cfg.GetInt(GDIObjectSettings.sViewDirection, GDIObjectSettings.kTextOffsetY, m_TextOffsetY);
            m_UseBackColor = m_cfg.GetBool(GDIObjectSettings.sViewDirection, GDIObjectSettings.kUseBackColor, m_UseBackColor);
            m_UseOutline = m_cfg.GetBool(GDIObjectSettings.sViewDirection, GDIObjectSettings.kOutline, m_UseOutline);
            m_ShowVideoBottom = m_cfg.GetBool(GDIObjectSettings.sViewDirection, GDIObjectSettings.kShowVideoBottom, m_ShowVideoBottom);

            // Size falls back to 60 pixels when no value is stored; SizeY mirrors it so the symbol
            // is round.
            SizeX = m_cfg.GetInt(GDIObjectSettings.sViewDirection, GDIObjectSettings.kSize, 60);
            SizeY = SizeX;

            // Builds a new pen from the draw pen's current color and width, so later changes to
            // m_DrawPen do not reach the outer ring.
            m_CirclePen = new Pen(m_DrawPen.Color, m_DrawPen.Width);
            m_fnt = new Font(FontFamily.GenericMonospace, m_FontSize, FontStyle.Bold);
        }

        const double DEG2RAD = Math.PI / 180;
        /// <summary>
        /// Painting order matters: optional back fill, then outline shapes, then the regular shapes
        /// on top, then the red marker, then the text. A null Graphics is ignored, and the method
        /// ends by marking the object visible.
        /// </summary>
        public override void Draw(Graphics g)
        {
            if (g == null) return;

            // Drehung des Viewdirection-Wertes
            float rot = m_ViewDirection - (90+ m_MarkerAngle / 2);

            // Anfangspunkt
            float X1, Y1;

            // Endpunkt
            float X2, Y2, VerArrowX2, VerArrowY2, VerArrowX1, VerArrowY1;

            // SourceCopy makes each drawn pixel replace the destination, including its alpha,
            // instead of blending with it. The plain-text branch later switches to SourceOver; the
            // next Draw sets SourceCopy again here.
            g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;

            if (m_UseBackColor)
            {
                g.FillEllipse(m_BackBrush, PosX - SizeX / 2, PosY - SizeY / 2, SizeX, SizeY);
            }

            if (m_SymbolType == 1)
            {
                // Angle 0 points up on screen: (0 - 90) degrees gives cos 0 and sin -1, and y
                // grows downward. The dot moves from the center toward the rim in proportion to
                // |m_HorVertAngle| / 90 of the radius. For example, SizeX 60 and an angle of 45
                // give 60 * 0.5 * 45 / 90 = 15 pixels. SizeX scales both axes.
                double rotated = (m_ViewDirection - 90) * DEG2RAD;
                X1 = (float)Math.Cos(rotated);

                Y1 = (float)Math.Sin(rotated);

                X1 = (float)(X1 * (SizeX * 0.5 * Math.Abs(m_HorVertAngle)) / 90);
                Y1 = (float)(Y1 * (SizeX * 0.5 * Math.Abs(m_HorVertAngle)) / 90);

                X2 = (float)Math.Cos(rotated);
                Y2 = (float)Math.Sin(rotated);

                // The radial line runs from 0.3 to 0.5 of the size along the same direction; with
                // size 60 that is from 18 to 30 pixels, ending on the rim.
                VerArrowX2 = X2 * SizeX * 0.5f;
                VerArrowY2 = Y2 * SizeY * 0.5f;

                VerArrowX1 = X2 * SizeX * 0.3f;
                VerArrowY1 = Y2 * SizeY * 0.3f;

            }
            else
            {
                // Other symbol types never use these values, but C# needs them definitely
                // assigned.
                X1 = Y1 = Y2 = X2 = VerArrowY2 = VerArrowX2 = VerArrowY1 = VerArrowX1 = 0;
            }

            // Outline shapes are painted first, so the regular shapes drawn afterwards sit on top
            // of them.
            if (m_UseOutline)
            {
                g.DrawEllipse(m_OutlinePen, PosX - SizeX / 2, PosY - SizeY / 2, SizeX, SizeY);

                // The wedge starts at rot = view direction - (90 + marker angle / 2) and sweeps
                // the marker angle clockwise. With view direction 0 and a marker angle of 40 it
                // spans -110 to -70 degrees, centered on -90, which points straight up.
                if (m_SymbolType == 0)
                {
                    if (m_HorVertAngle <= m_ZeroPositionRange && m_HorVertAngle >= -m_ZeroPositionRange) //draws an inner circle at hor. middle
                    {
                        g.DrawEllipse(m_OutlinePen, PosX - 7, PosY - 7, 14, 14);
                    }

                    //draws the pie shaped arrow
                    if (m_RotationAngleCalc > m_ZeroPositionRange || m_RotationAngleCalc < -m_ZeroPositionRange || m_HorVertAngle > m_ZeroPositionRange || m_HorVertAngle < -m_ZeroPositionRange)
                        g.DrawPie(m_OutlinePenText, PosX - SizeX / 2, PosY - SizeY / 2, SizeX, SizeY, rot, m_MarkerAngle);
                }
                else if (m_SymbolType == 1)
                {
                    g.DrawEllipse(m_OutlinePenText, PosX + X1 - 7, PosY + Y1 - 7, 14, 14);

                    // The direction line appears only when the rotation or the horizontal/vertical
                    // angle leaves the zero band. With a band of 3, a rotation of 10 shows it,
                    // while a rotation of 2 with an angle of -1 hides it.
                    if (m_RotationAngleCalc > m_ZeroPositionRange || m_RotationAngleCalc < -m_ZeroPositionRange || m_HorVertAngle > m_ZeroPositionRange || m_HorVertAngle < -m_ZeroPositionRange)
                        g.DrawLine(m_OutlinePen, PosX + VerArrowX1, PosY + VerArrowY1, PosX + VerArrowX2, PosY + VerArrowY2);
                }
            }

            // The outer ring is drawn for every symbol type.
            g.DrawEllipse(m_CirclePen, PosX - SizeX / 2, PosY - SizeY / 2, SizeX, SizeY);

            if (m_SymbolType == 0)
            {
                if (m_HorVertAngle <= m_ZeroPositionRange && m_HorVertAngle >= -m_ZeroPositionRange) //draws an inner circle at hor. middle
                {
                    g.DrawEllipse(m_DrawPen, PosX - 7, PosY - 7, 14, 14);
                }

                if (m_RotationAngleCalc > m_ZeroPositionRange || m_RotationAngleCalc < -m_ZeroPositionRange || m_HorVertAngle > m_ZeroPositionRange || m_HorVertAngle < -m_ZeroPositionRange)
                    //draws the pie shaped arrow
                    g.FillPie(m_DrawBrush, PosX - SizeX / 2, PosY - SizeY / 2, SizeX, SizeY, rot, m_MarkerAngle);
            }
            else if (m_SymbolType == 1)
            {
                g.FillEllipse(m_DrawBrush, PosX + X1 - 7, PosY + Y1 - 7, 14, 14);

                if (m_RotationAngleCalc > m_ZeroPositionRange || m_RotationAngleCalc < -m_ZeroPositionRange || m_HorVertAngle > m_ZeroPositionRange || m_HorVertAngle < -m_ZeroPositionRange)
                    g.DrawLine(m_DrawPen, PosX + VerArrowX1, PosY + VerArrowY1, PosX + VerArrowX2, PosY + VerArrowY2);
            }

            // The marker sits at 0.4 of the size at angle (90 - rotation): x comes from the cosine
            // and y from the sine. Rotation 0 puts it 24 pixels below the center for size 60, and
            // rotation 90 puts it 24 pixels to the right. It always uses a fixed red brush.
            if (m_ShowVideoBottom)
            {
                double Rot_Radiants = (-m_RotationAngleCalc + 90) * DEG2RAD;
                float Sin_Rot = (float)Math.Cos(Rot_Radiants);
                float Cos_Rot = (float)Math.Sin(Rot_Radiants);

                float x = Sin_Rot * SizeX * 0.4f;
                float y = Cos_Rot * SizeY * 0.4f;

                g.FillEllipse(Brushes.Red, PosX + x - 4, PosY + y - 4, 8, 8);
            }

            if (m_WriteValuesAsText == true)
            {
                // Setting Length to 0 empties the buffer but keeps its capacity.
                Text.Length = 0;
                // Inside the zero band the first line shows the raw rotation ("R:"); otherwise it
                // shows the view direction ("V:"). The format "+000;-000; 000" signs and pads each
                // value. For example, rotation 12.4, angle 2 and symbol P give "R:+012°" and
                // "P:+002°", and a zero value prints as " 000".
                if (m_HorVertAngle <= m_ZeroPositionRange && m_HorVertAngle >= -m_ZeroPositionRange)
                {
                    Text.AppendFormat("R:{0,3:+000;-000; 000}°\r\n{2}:{1,3:+000;-000; 000}°", m_RotationAngle, m_HorVertAngle, m_HVSymbol);
                }
                else
                {
                    Text.AppendFormat("V:{0,3:+000;-000; 000}°\r\n{2}:{1,3:+000;-000; 000}°", m_ViewDirection, m_HorVertAngle, m_HVSymbol);
                }
                
                // A very wide layout width keeps the lines from wrapping, so the size reflects the
                // two lines as built.
                SizeF TextSize = g.MeasureString(Text.ToString(), m_fnt, 99999, m_StringFormat);

                float TextX, TextY;
                // Example for case 3: with PosX 100, SizeX 60 and a text width of 50, TextX = 100
                // - 25 = 75 and TextY = PosY + 30 + 3 + 5, so the text is centered below the
                // circle.
                switch (m_TextPosition)
                {
                    default:
                    case 0: TextX = PosX - SizeX / 2 - TextSize.Width - TEXT_OFFSET;
                        TextY = PosY - TextSize.Height / 2; break;
                    case 1: TextX = PosX - TextSize.Width / 2;
                        TextY = PosY - SizeY / 2 - TextSize.Height - TEXT_OFFSET; break;
                    case 2: TextX = PosX + SizeX / 2 + 3 + TEXT_OFFSET;
                        TextY = PosY - TextSize.Height / 2; break;
                    case 3://Value 3 -> bottom
                        TextX = PosX - TextSize.Width / 2;
                        TextY = PosY + SizeY / 2 + 3 + TEXT_OFFSET;
                        break;
                }
                TextX += m_TextOffsetX;
                TextY += m_TextOffsetY;
                // Outline text is turned into a path at the font size plus OUTLINE_FONT_INCREASE
                // in bold (style 1). The outline is stroked first and then the path is filled, so
                // the fill stays inside the stroke.
                if (m_UseOutline)
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        path.AddString(Text.ToString(), FontFamily.GenericMonospace, 1, m_fnt.Size + OUTLINE_FONT_INCREASE, new PointF(TextX, TextY), m_StringFormat);

                        g.DrawPath(m_OutlinePenText, path);
                        g.FillPath(m_DrawBrush, path);
                    }
                }
                else
                {
                    // Rahmen zeichnen
                    if (m_UseBackColor)
                    {
                        // The back box uses the measured text size, the same rectangle that the
                        // optional border and Remove use.
                        g.FillRectangle(m_BackBrush, new RectangleF(TextX, TextY, TextSize.Width, TextSize.Height));
                    }
                    // Switching to SourceOver lets the antialiased glyph edges blend over the back
                    // box instead of overwriting it.
                    g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                    g.DrawString(Text.ToString(), m_fnt, m_DrawBrush, TextX, TextY, m_StringFormat);

                    if (m_DrawTextBorder == true)
                        g.DrawRectangle(m_TestPen, TextX, TextY, TextSize.Width, TextSize.Height);
                }
            }
            visible = true;
        }

        /// <summary>
        /// Repeats Draw's geometry but fills whole areas instead of retracing the wedge or line.
        /// The filled circle also covers the red marker: at size 60 the marker reaches 24 + 4 = 28
        /// pixels from the center, inside the 30-pixel radius. The method ends by marking the
        /// object not visible.
        /// </summary>
        public override void Remove(Graphics g)
        {
            if (g == null) return;
            g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
            float TextX, TextY;

            float X1, Y1;
            if (m_SymbolType == 1)
            {
                double rotated = (m_ViewDirection - 90) * DEG2RAD;
                X1 = (float)Math.Cos(rotated);
                Y1 = (float)Math.Sin(rotated);

                // Same dot offset as in Draw, computed from the current values.
                X1 *= (float)(SizeX * 0.5 * Math.Abs(m_HorVertAngle)) / 90;
                Y1 *= (float)(SizeX * 0.5 * Math.Abs(m_HorVertAngle)) / 90;
            }
            else
            {
                X1 = Y1 = 0;
            }

            if (m_UseOutline)
            {
                // In outline mode the ring is also traced with the outline remove pen, so the
                // outline stroke is erased along with the circle fill.
                g.DrawEllipse(m_OutlineRemovePen, PosX - SizeX / 2, PosY - SizeY / 2, SizeX, SizeY);
                g.FillEllipse(m_RemoveBrush, PosX - SizeX / 2, PosY - SizeY / 2, SizeX, SizeY);
                if (m_SymbolType == 1)
                {
                    g.DrawEllipse(m_OutlineRemovePen, PosX + X1 - 7, PosY + Y1 - 7, 14, 14);
                    g.FillEllipse(m_RemoveBrush, PosX + X1 - 7, PosY + Y1 - 7, 14, 14);
                }
            }
            else
            {
                g.DrawEllipse(m_RemovePen, PosX - SizeX / 2, PosY - SizeY / 2, SizeX, SizeY);
                g.FillEllipse(m_RemoveBrush, PosX - SizeX / 2, PosY - SizeY / 2, SizeX, SizeY);
                if (m_SymbolType == 1)
                {
                    g.FillEllipse(m_RemoveBrush, PosX + X1 - 7, PosY + Y1 - 7, 14, 14);
                }
            }

            if (m_WriteValuesAsText == true)
            {
                // Measures the buffer filled by the last Draw; without a prior Draw the buffer is
                // empty.
                SizeF TextSize = g.MeasureString(Text.ToString(), m_fnt, 99999, m_StringFormat);
                switch (m_TextPosition)
                {
                    default:
                    case 0: TextX = PosX - SizeX / 2 - TextSize.Width - TEXT_OFFSET; TextY = PosY - TextSize.Height / 2; break;
                    case 1: TextX = PosX - TextSize.Width / 2; TextY = PosY - SizeY / 2 - TextSize.Height - TEXT_OFFSET; break;
                    case 2: TextX = PosX + SizeX / 2 + 3 + TEXT_OFFSET; TextY = PosY - TextSize.Height / 2; break;
                    case 3: TextX = PosX - TextSize.Width / 2; TextY = PosY + SizeY / 2 + 3 + TEXT_OFFSET; break;
                };
                TextX += m_TextOffsetX;
                TextY += m_TextOffsetY;
                if (m_UseOutline)
                {
                    using (GraphicsPath path = new GraphicsPath())
                    {
                        path.AddString(Text.ToString(), FontFamily.GenericMonospace, 1, m_fnt.Size + OUTLINE_FONT_INCREASE, new PointF(TextX, TextY), m_StringFormat);

                        // The path bounds are padded by 4 pixels on each side (8 in total per
                        // dimension) before filling, so the text area is erased with a 4-pixel
                        // margin all round.
                        RectangleF r = path.GetBounds();
                        r.X -= 4; r.Y -= 4; r.Width += 8; r.Height += 8;
                        g.FillRectangle(m_RemoveBrush, r);

                    }
                }
                else
                {
                    // One extra pixel is cleared on the left of the measured text box.
                    g.FillRectangle(m_RemoveBrush, new RectangleF(TextX - 1, TextY, TextSize.Width + 1, TextSize.Height));
                    if (m_DrawTextBorder == true)
                        g.DrawRectangle(m_RemovePen, TextX, TextY, TextSize.Width, TextSize.Height);
                }
            }
            visible = false;
        }

        /// <summary>
        /// Index 1 wraps the view direction once by 360 degrees, so 270 becomes -90 and 600 becomes
        /// 240. Index 2 stores the raw rotation for the text and a wrapped copy for the drawing.
        /// Index 3 is stored unchanged. Index 4 selects "T" for 0 and "P" for 1; other values leave
        /// the label unchanged. Unknown indexes are ignored.
        /// </summary>
        protected override void SetValue(int valIndex, float value)
        {
            switch (valIndex)
            {
                case 1:
                    m_ViewDirection = value;
                    if (m_ViewDirection > 180) m_ViewDirection -= 360;
                    else if (m_ViewDirection < -180) m_ViewDirection += 360;
                    break;
                case 2:
                    {
                        // Rotationsvalue
                        m_RotationAngle = value;  // Restore unmodified value
                        m_RotationAngleCalc = value; // Calculated value for arc drawing
                        if (m_RotationAngleCalc > 180) m_RotationAngleCalc -= 360;
                        else if (m_RotationAngleCalc < -180) m_RotationAngleCalc += 360;
                    }
                    break;
                case 3:
                    m_HorVertAngle = value;
                    break;
                case 4:
                    if (value == 0) m_HVSymbol = "T";       //0- Tilt unit
                    else if (value == 1) m_HVSymbol = "P";  //1- Pan unit
                    break;
            }
        }

        /// <summary>
        /// Index 2 returns the raw rotation, not the wrapped copy. Index 4 and unknown indexes
        /// return 0.
        /// </summary>
        public override float GetValue(int valIndex)
        {
            switch (valIndex)
            {
                case 1: return m_ViewDirection;
                case 2: return m_RotationAngle;
                case 3: return m_HorVertAngle;
            }
            return 0;
        }
    }
}
