using System;
using System.Drawing;

namespace ValvaRia.VideoOverlay
{
    /// <summary>
    /// Base class for GDI drawing objects
    /// </summary>
    public abstract class GDIObject
    {
        /// <summary>
        /// Drawing width
        /// </summary>
        protected const int DRAW_WIDTH = 5;

        /// <summary>
        /// Outline width
        /// </summary>
        protected const int OUTLINE_WIDTH = 3;

        // amount to increase text fonts when outlining them
        protected const int OUTLINE_FONT_INCREASE = 4;

        /// <summary>
        /// Current Position in X
        /// </summary>
        public float PosX;
        /// <summary>
        /// Current Position in Y
        /// </summary>
        public float PosY;

        protected float SizeX;
        protected float SizeY;

        protected bool m_UseOutline;

        /// <summary>
        /// DrawColor
        /// </summary>
        protected Color m_DrawColor;

        /// <summary>
        /// BackColor
        /// </summary>
        protected Color m_BackColor;
        /// <summary>
        /// RemoveColor
        /// </summary>
        protected Color m_RemoveColor;
        /// <summary>
        /// System.Drawing.Pen for Draw
        /// </summary>
        protected Pen m_DrawPen;
        /// <summary>
        /// System.Drawing.Pen for Outline
        /// </summary>
        protected Pen m_OutlinePen;
        /// <summary>
        /// System.Drawing.Pen for Text Outline
        /// </summary>
        protected Pen m_OutlinePenText;
        /// <summary>
        /// System.Drawing.Brush for Draw
        /// </summary>
        protected SolidBrush m_DrawBrush;
        /// <summary>
        /// System.Drawing.Brush for Back
        /// </summary>
        protected SolidBrush m_BackBrush;
        /// <summary>
        /// System.Drawing.Pen for Test
        /// </summary>
        protected Pen m_TestPen;
        /// <summary>
        /// System.Drawing.Pen for Draw in RemoveColor
        /// </summary>
        protected Pen m_RemovePen;
        protected Pen m_OutlineRemovePen;
       /// <summary>
        /// System.Drawing.Brush for Draw in RemoveColor
        /// </summary>
        protected SolidBrush m_RemoveBrush;

        /// <summary>
        /// Is object visible ?
        /// </summary>
        protected bool visible;

        /// <summary>
        /// configuration
        /// </summary>
        protected IGDIObjectConfiguration m_cfg;

        public abstract void Draw(Graphics g);
        public abstract void Remove(Graphics g);
        protected abstract void SetValue(int valIndex, float value);
        public abstract float GetValue(int valIndex);

        public Color DrawColor
        {
            set
            {
                m_DrawColor = value;
                m_DrawPen.Color = value;
                // The outline is black on light colours and white on dark ones, so the shape keeps
                // its contrast; the text outline pen keeps the same colour.
                m_OutlinePen.Color = value.GetBrightness() > 0.5 ? Color.Black : Color.White;
                m_OutlinePenText.Color = m_OutlinePen.Color;
                m_DrawBrush.Color = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="PosX">Position X</param>
        /// <param name="PosY">Position Y</param>
        /// <param name="DrawColor">Color of object</param>
        /// <param name="BackColor">Color of backgeound</param>
        public GDIObject(float PosX, float PosY, Color DrawColor, Color BackColor, Color RemoveColor)
        {
            this.PosX = PosX;
            this.PosY = PosY;

            m_DrawColor = DrawColor;
            m_BackColor = BackColor;

            // All shapes share the "VCR_GDIObjects" store, with one section per shape type;
            // without a registered factory the settings are neither read nor kept.
            m_cfg = GDIObjectConfigurationProvider.CreateConfiguration("VCR_GDIObjects");

            m_DrawPen = new Pen(DrawColor, DRAW_WIDTH);
            // Outline strokes are OUTLINE_WIDTH wider on each side than draw strokes: 5 + 2 * 3 =
            // 11 pixels.
            m_OutlinePen = new Pen(DrawColor.GetBrightness() > 0.5 ? Color.Black : Color.White, DRAW_WIDTH + OUTLINE_WIDTH * 2);
            m_OutlinePenText = new Pen(m_OutlinePen.Color, OUTLINE_WIDTH * 2); //  Need thinner lines than general shapes
            m_DrawBrush = new SolidBrush(DrawColor);
            m_BackBrush = new SolidBrush(BackColor);

            m_RemovePen = new Pen(RemoveColor, DRAW_WIDTH);
            // Matches the outline width so one removal pass covers an outlined shape.
            m_OutlineRemovePen = new Pen(RemoveColor, DRAW_WIDTH + OUTLINE_WIDTH * 2);
            m_RemoveBrush = new SolidBrush(RemoveColor);

            m_TestPen = new Pen(Color.Red, 1);

            visible = false;

        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~GDIObject()
        {
            m_DrawPen.Dispose();
            m_OutlinePen.Dispose();
            m_OutlinePenText.Dispose();
            m_DrawBrush.Dispose();
            m_BackBrush.Dispose();

            m_RemovePen.Dispose();
            m_OutlineRemovePen.Dispose();
            m_RemoveBrush.Dispose();

            m_TestPen.Dispose();
        }

        /// <summary>
        /// change position
        /// </summary>
        /// <param name="g">Current Graphics</param>
        /// <param name="NewX">New X</param>
        /// <param name="NewY">New Y</param>
        public void Move(Graphics g, float NewX, float NewY)
        {
            // Only a visible shape is erased at the old place and drawn at the new one; a hidden
            // shape just takes the new position and stays hidden.
            if(visible)
            {
                Remove(g);
                PosX = NewX;
                PosY = NewY;
                Draw(g);
            }
            else
            {
                PosX = NewX;
                PosY = NewY;
            }
        }

        /// <summary>
        /// Set value
        /// </summary>
        /// <param name="g">Current Graphics</param>
        /// <param name="valIndex">Value index</param>
        /// <param name="value">Value</param>
        public void SetValue(Graphics g, int valIndex, float value)
        {
            // Same order as Move: erase with the old value, apply the new one, then draw, so
            // nothing of the old shape is left on screen.
            if(visible)
            {
                Remove(g);
                SetValue(valIndex, value);
                Draw(g);
            }
            else
            {
                SetValue(valIndex, value);
            }
        }
    }

    /// <summary>
    /// Factory for creating IGDIObjectConfiguration instances. Host apps can register a factory.
    /// </summary>
    public static class GDIObjectConfigurationProvider
    {
        private static Func<string, IGDIObjectConfiguration> _factory;

        /// <summary>
        /// Register a factory delegate to create configuration objects. The factory receives the document name.
        /// </summary>
        public static void SetFactory(Func<string, IGDIObjectConfiguration> factory)
        {
            // A null factory is refused, so a registered factory is always set.
            _factory = factory ?? throw new ArgumentNullException(nameof(factory));
        }

        /// <summary>
        /// Create a configuration object for the specified document name.
        /// </summary>
        internal static IGDIObjectConfiguration CreateConfiguration(string documentName)
        {
            // Without a factory every read returns its default and every write is ignored.
            if (_factory != null) return _factory(documentName);
            // default fallback
            return new NullGDIObjectConfiguration();
        }
    }

    /// <summary>
    /// Fallback configuration that does nothing (used when no provider is registered)
    /// </summary>
    internal class NullGDIObjectConfiguration : IGDIObjectConfiguration
    {
        public int GetInt(string section, string key, int defaultValue) => defaultValue;
        public float GetFloat(string section, string key, float defaultValue) => defaultValue;
        public bool GetBool(string section, string key, bool defaultValue) => defaultValue;
        public string GetString(string section, string key, string defaultValue) => defaultValue;
        /// <summary>
        /// An empty array, so the camera list comes out empty.
        /// </summary>
        public string[] GetSectionNames(bool sorted) => new string[0];
        public void Set(string section, string key, int value) {}
        public void Set(string section, string key, float value) {}
        public void Set(string section, string key, bool value) {}
        public void Set(string section, string key, string value) {}
    }
}
