/*
 * Keeps a window's position and size in a configuration store under a section the caller chooses.
 * Every access reads or writes the store directly, and missing keys default to 0.
 */
using TORLATIX.Core;
using LaserScan.Reporting.Engine;

namespace TORLATIX.LaserScan.Reporting
{
    public class WindowPositionAdapter : IWindowPosition
    {
        clsConfiguration m_configApp;

        /// <summary>
        /// The constructor argument always replaces this initial section name, so two adapters with
        /// different keys keep separate positions.
        /// </summary>
        string m_configurationKey = "PrintingWindowPositionAdapter";

        public WindowPositionAdapter(clsConfiguration configApp, string configurationKey)
        {
            this.m_configApp = configApp;
            this.m_configurationKey = configurationKey;
        }

        public int wndLeft { get => m_configApp.GetInt(m_configurationKey, "wndLeft", 0); set => m_configApp.Set(m_configurationKey, "wndLeft", value); }
        public int wndTop { get => m_configApp.GetInt(m_configurationKey, "wndTop", 0); set => m_configApp.Set(m_configurationKey, "wndTop", value); }
        public int wndWidth { get => m_configApp.GetInt(m_configurationKey, "wndWidth", 0); set => m_configApp.Set(m_configurationKey, "wndWidth", value); }
        public int wndHeight { get => m_configApp.GetInt(m_configurationKey, "wndHeight", 0); set => m_configApp.Set(m_configurationKey, "wndHeight", value); }
    }
}
