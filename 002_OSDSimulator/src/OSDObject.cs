using System.Drawing;
using ValvaRia.VideoOverlay;

namespace OSD_Simulator
{
    /// <summary>
    /// One value field of the simulated overlay (date, distance, inclination ...): a text at a
    /// column and row of the overlay grid (1-based). Every change erases the text where it was drawn
    /// and draws it again while the field is visible, so the device threads can change it directly.
    /// </summary>
    public class OSDObject
    {
        private readonly object m_locker = new object();
        private readonly OverlayRenderer m_Renderer;

        private int m_Col;
        private int m_Row;
        private string m_Value;
        private bool m_IsVisible;
        private Color m_ForeColor = Color.White;
        private Color m_BackColor = Color.Transparent;

        // what is on the overlay now
        private int m_DrawnCol;
        private int m_DrawnRow;
        private int m_DrawnLength;

        public OSDObject(OverlayRenderer renderer, string name, int col, int row, string value, bool visible)
        {
            m_Renderer = renderer;
            Name = name;
            m_Col = col;
            m_Row = row;
            m_Value = value;
            m_IsVisible = visible;
            Redraw();
        }

        public string Name { get; }

        public int Col
        {
            get { lock (m_locker) { return m_Col; } }
        }

        public int Row
        {
            get { lock (m_locker) { return m_Row; } }
        }

        public string sValue
        {
            get { lock (m_locker) { return m_Value; } }
            set { Change(() => m_Value = value); }
        }

        public bool IsVisible
        {
            get { lock (m_locker) { return m_IsVisible; } }
            set { Change(() => m_IsVisible = value); }
        }

        public Color ForeColor
        {
            get { lock (m_locker) { return m_ForeColor; } }
            set { Change(() => m_ForeColor = value); }
        }

        public Color BackColor
        {
            get { lock (m_locker) { return m_BackColor; } }
            set { Change(() => m_BackColor = value); }
        }

        public void SetNewPos(int col, int row)
        {
            Change(() =>
            {
                m_Col = col;
                m_Row = row;
            });
        }

        /// <summary>
        /// Draws the field again, for example after the overlay was cleared.
        /// </summary>
        public void Redraw()
        {
            lock (m_locker)
            {
                m_DrawnLength = 0;
                Draw();
            }
        }

        private void Change(System.Action change)
        {
            lock (m_locker)
            {
                if (m_DrawnLength > 0)
                {
                    m_Renderer.DeleteText(m_DrawnCol, m_DrawnRow, m_DrawnLength);
                    m_DrawnLength = 0;
                }

                change();
                Draw();
            }
        }

        private void Draw()
        {
            if (!m_IsVisible || string.IsNullOrEmpty(m_Value))
            {
                return;
            }

            m_Renderer.WriteTextWithColor(m_ForeColor, m_BackColor, m_Col, m_Row, m_Value);
            m_DrawnCol = m_Col;
            m_DrawnRow = m_Row;
            m_DrawnLength = m_Value.Length;
        }
    }
}
