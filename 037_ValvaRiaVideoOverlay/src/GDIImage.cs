using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ValvaRia.VideoOverlay
{
    /// <summary>
    ///  Image
    /// </summary>
    public class GDIImage : GDIObject
    {
        /// <summary>
        /// Image file name
        /// </summary>
        private string m_FileName;

        /// <summary>
        /// Image
        /// </summary>
        private Image m_Image = new Bitmap(100, 50);

        public string Filename 
        {
            get { return m_FileName; }
            set 
            {
                m_FileName = value;
                m_cfg.Set("GDIImage", "Filename", m_FileName);
                FilenameInternal = m_FileName;
            }
        }
        
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="PosX">Position X</param>
        /// <param name="PosY">Position Y</param>
        public GDIImage(float PosX, float PosY, Color DrawColor, Color BackColor, Color RemoveColor) : base(PosX, PosY, DrawColor, BackColor, RemoveColor)
        {
            // An empty name goes through the same loading path and ends with the red placeholder.
            m_FileName = m_cfg.GetString("GDIImage", "Filename", "");
            FilenameInternal = m_FileName;
        }

        /// <summary>
        /// Draw object
        /// </summary>
        /// <param name="g">Graphics to draw on</param>
        public override void Draw(Graphics g)
        {
            if(g==null)return;
            g.CompositingMode = CompositingMode.SourceOver;
            g.DrawImage(m_Image, PosX, PosY);
            visible = true;
        }

        /// <summary>
        /// Remove object
        /// </summary>
        /// <param name="g">Graphics to remove</param>
        public override void Remove(Graphics g)
        {
            if(g==null)return;
            g.CompositingMode = CompositingMode.SourceCopy;
            // Clears the size of the current image, so the image must not change between Draw and
            // Remove.
            g.FillRectangle(m_RemoveBrush, PosX, PosY, m_Image.Width, m_Image.Height);
            visible = false;
        }

        /// <summary>
        /// Set values
        /// </summary>
        /// <param name="valIndex">Index of value</param>
        /// <param name="value">Value to set</param>
        protected override void SetValue(int valIndex, float value)
        {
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
            }
            return 0.0f;
        }

        private string FilenameInternal
        {
            set
            {
                try
                {
                    // On success the new image takes the place of the old one; the old one is not
                    // disposed here.
                    m_Image = Image.FromFile(value);
                }
                catch
                {
                    // Any failure to load, an empty name included, leaves a red 100x50 block, so a
                    // missing file can be seen on screen.
                    m_Image = new Bitmap(100, 50);
                    Graphics Im = Graphics.FromImage(m_Image);
                    Im.FillRectangle(new SolidBrush(Color.Red), 0, 0, m_Image.Width, m_Image.Height);
                    Im.Dispose();
                }
            }
        }
    }
}
