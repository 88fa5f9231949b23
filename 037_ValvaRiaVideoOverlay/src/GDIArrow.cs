using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ValvaRia.VideoOverlay
{
    /// <summary>
    ///  Arrow
    /// </summary>
    public class GDIArrow : GDIObject
    {
        /// <summary>
        /// Angle
        /// </summary>
        private float m_Angle = 0;
        /// <summary>
        /// Angle
        /// </summary>
        private float m_ArrowheadAngle = 45.0f;
        private float m_ArrowheadSize = 0.5f;
        private bool m_SolidArrowHead = false;

        public bool SolidArrowHead
        {
            get {return m_SolidArrowHead;}
            set 
            {
                m_SolidArrowHead = value;
                m_cfg.Set("GDIArrow", "SolidArrowHead", m_SolidArrowHead);
            }
        }
        
        /// <summary>
        /// Size of arrow
        /// </summary>
        public int Size { 
            // The arrow is square, so SizeX holds the length and SizeY always matches it.
            get {return (int) SizeX;} 
            set { 
                SizeX = value;
                SizeY = value;
                m_cfg.Set("GDIArrow", "Size", (int) SizeX); 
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
                m_cfg.Set("GDIArrow", "Outline", value);
                
            }
        }
        
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="PosX">Position X</param> 
        /// <param name="PosY">Position Y</param> 
        /// <param name="DrawColor">Color of pointer</param>
        /// <param name="BackColor">Color of backgeound</param>
        public GDIArrow(float PosX, float PosY, Color DrawColor, Color BackColor, Color RemoveColor) : base(PosX, PosY, DrawColor, BackColor, RemoveColor)
        {
            // The stored angle is in degrees and is converted to radians once here, so Draw and
            // Remove can add and subtract it directly from the main angle.
            m_ArrowheadAngle = (float) (m_cfg.GetFloat("GDIArrow", "ArrowheadAngle", m_ArrowheadAngle) * Math.PI / 180); // Angle between the main vector of the arrow and the head
            // A fraction of SizeX: with the default 0.5 and Size 40 each head stroke is 20 pixels
            // long.
            m_ArrowheadSize = m_cfg.GetFloat("GDIArrow", "ArrowheadSize", m_ArrowheadSize); // Size of the arrow head as a fraction of the main vector
            m_SolidArrowHead = m_cfg.GetBool("GDIArrow", "SolidArrowHead", m_SolidArrowHead);
            SizeX = m_cfg.GetInt("GDIArrow", "Size", 40);
            SizeY = SizeX;
            m_UseOutline = m_cfg.GetBool("GDIArrow", "Outline", m_UseOutline);
        }

        /// <summary>
        /// Draw object
        /// </summary>
        /// <param name="g">Graphics to draw on</param>
        public override void Draw(Graphics g)
        {
            if(g==null)return;

            // m_Angle is in degrees and 0 points straight up: negating it and subtracting a
            // quarter turn gives radians measured from the head, e.g. 0 degrees gives -PI/2, so
            // the tail lands below PosY and the head points up.
            float Angle = (float) (-m_Angle * Math.PI / 180 - Math.PI/2); // convert from degree to radians, 
            g.CompositingMode = CompositingMode.SourceOver;
            if (m_UseOutline)
            {
                // draw lines several times to make it nice - first black(ish) for outline and then color
                g.DrawLine(m_OutlinePen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX, Angle));
                g.DrawLine(m_OutlinePen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize, Angle + m_ArrowheadAngle));
                g.DrawLine(m_OutlinePen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize, Angle - m_ArrowheadAngle));

                // The colour strokes are 3 pixels shorter than the outline strokes so the outline
                // still shows past their ends.
                g.DrawLine(m_DrawPen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX - 3, Angle));
                g.DrawLine(m_DrawPen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize - 3, Angle + m_ArrowheadAngle));
                g.DrawLine(m_DrawPen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize - 3, Angle - m_ArrowheadAngle));
            }
            else // just plain old line using the color
            {
                // The solid head is only used when there is no outline; with an outline the head
                // is always drawn as two lines.
                g.DrawLine(m_DrawPen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX, Angle));
                if (m_SolidArrowHead)
                {
                    g.FillPolygon(m_DrawBrush, new PointF[] { new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize, Angle + m_ArrowheadAngle), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize, Angle - m_ArrowheadAngle) });
                }
                else
                {
                    g.DrawLine(m_DrawPen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize, Angle + m_ArrowheadAngle));
                    g.DrawLine(m_DrawPen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize, Angle - m_ArrowheadAngle));
                }
            }
            visible=true;
        }

        /// <summary>
        /// Calculates the coordinates of a point a given radial distance apart, at a given angle.
        /// </summary>
        /// <param name="x">The x coordinate of the head of a vector.</param>
        /// <param name="y">The y coordinate of the head of a vector.</param>
        /// <param name="length">The length of the main vector.</param>
        /// <param name="angle">The angle of the vector, in radians.</param>
        /// <returns>PointF to the coordinate of the tip (head) of the main vector.</returns>
        private PointF GetTailCoordinates(float x, float y, float length, double angle)
        {
            // Rounds to the nearest whole pixel by adding 0.5 before truncating, so Draw and
            // Remove hit the same pixels. The y term is negated because screen y grows downward.
            return new PointF((float)((int)(length * Math.Cos(angle) + x + 0.5)), (float)((int)(-length * Math.Sin(angle) + y + 0.5)));
        }

        /// <summary>
        /// Remove object
        /// </summary>
        /// <param name="g">Graphics to remove</param>
        public override void Remove(Graphics g)
        {
            if(g==null)return;

            float Angle = (float)(-m_Angle * Math.PI / 180 - Math.PI/2); // convert from degree to radians
            // SourceCopy writes the removal colour as it is, alpha included, rather than blending
            // it over what is already there.
            g.CompositingMode = CompositingMode.SourceCopy;
            if (m_UseOutline)
            {
                // The outline pen is wider than the draw pen, so it covers the wider outline
                // strokes; the plain pass below also clears a solid head if one is set.
                g.DrawLine(m_OutlineRemovePen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX, Angle));
                g.DrawLine(m_OutlineRemovePen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize, Angle + m_ArrowheadAngle));
                g.DrawLine(m_OutlineRemovePen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize, Angle - m_ArrowheadAngle));
            }

            // fill the entire arrow with the removal color
            g.DrawLine(m_RemovePen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX, Angle));
            if (m_SolidArrowHead)
            {
                g.FillPolygon(m_RemoveBrush, new PointF[] { new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize, Angle + m_ArrowheadAngle), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize, Angle - m_ArrowheadAngle) });
            }
            else
            {
                g.DrawLine(m_RemovePen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize, Angle + m_ArrowheadAngle));
                g.DrawLine(m_RemovePen, new PointF(PosX, PosY), GetTailCoordinates(PosX, PosY, SizeX * m_ArrowheadSize, Angle - m_ArrowheadAngle));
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
            // Index 1 is the angle in degrees; any other index is ignored.
            switch(valIndex)
            {
                case 1:
                    m_Angle = value;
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
                    return m_Angle;
            }
            return 0.0f;
        }
    }
}
