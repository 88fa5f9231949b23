/*
 * Serves print settings from two configuration stores. Layout values live in the application store
 * under the Printing section. Scan properties, the PDF path and the laser rings come from the
 * video store, under a section chosen by laser type. Nothing is cached: every property reads or
 * writes its store on each access, so values follow the store immediately.
 */
using System;
using System.Linq;
using System.Text;
using TORLATIX.Core;
using LaserScan.Reporting.Engine;

namespace TORLATIX.LaserScan.Reporting
{
    public class PrintOptionsAdapter : IPrintOptions
    {
        clsConfiguration m_configApp;
        clsConfiguration m_configVideo;
        /// <summary>
        /// The constructor always replaces this initial value, so VideoAspect parses whatever the
        /// caller passed.
        /// </summary>
        string txtVideoAspect = "1.0";

        public PrintOptionsAdapter(clsConfiguration configApp, clsConfiguration videoConfiguration, string VideoAspectTxt)
        {
            this.m_configApp = configApp;
            this.txtVideoAspect = VideoAspectTxt;
            this.m_configVideo = videoConfiguration;
        }

        /// <summary>
        /// A new adapter is built on every read, bound to the section chosen at that moment.
        /// </summary>
        public IScanProperties ScanProperties => new ScanPropertiesAdapter(VideoConfigSectionName, m_configVideo);
        LaserType Application_LaserType => (LaserType)m_configVideo.GetInt("Application", "LaserType", 0);
        /// <summary>
        /// RingLaserScan and LaserScanEx share the RingLaserScan section, and every other laser
        /// type reads DigiSewerLaserScan, so a type that needs its own section means extending this
        /// switch.
        /// </summary>
        private string VideoConfigSectionName => Application_LaserType switch
        {
            LaserType.RingLaserScan or LaserType.LaserScanEx => "RingLaserScan",
            _ => "DigiSewerLaserScan"
        };
        /// <summary>
        /// Always false, whatever the configuration holds.
        /// </summary>
        public bool printAllPeaks => false;

        public bool pageA4
        {
            get => m_configApp.GetBool("Printing", "pageA4", true);
            set => m_configApp.Set("Printing", "pageA4", value);
        }
        public bool medianAsReferenceLine
        {
            get => m_configApp.GetBool("Printing", "medianAsReferenceLine", true);
            set => m_configApp.Set("Printing", "medianAsReferenceLine", value);
        }

        public bool landscape
        {
            get => m_configApp.GetBool("Printing", "landscape", true);
            set => m_configApp.Set("Printing", "landscape", value);
        }
        public bool unitMM
        {
            get => m_configApp.GetBool("Printing", "unitMM", true);
            set => m_configApp.Set("Printing", "unitMM", value);
        }
        public int zoom
        {
            // This is stored under the zoomIndex key, the same key the zoomIndex setter writes, so
            // both members change one value. Columns and rows pair with their index setters the
            // same way.
            get => m_configApp.GetInt("Printing", "zoomIndex", 0);
            set => m_configApp.Set("Printing", "zoomIndex", value);
        }
        public int columns
        {
            get => m_configApp.GetInt("Printing", "columnsIndex", 0);
            set => m_configApp.Set("Printing", "columnsIndex", value);
        }
        public int rows
        {
            get => m_configApp.GetInt("Printing", "rowsIndex", 0);
            set => m_configApp.Set("Printing", "rowsIndex", value);
        }
        public bool showImgOvality
        {
            get => m_configApp.GetBool("Printing", "showImgOvality", true);
            set => m_configApp.Set("Printing", "showImgOvality", value);
        }
        public bool showImgDiameter
        {
            get => m_configApp.GetBool("Printing", "showImgDiameter", true);
            set => m_configApp.Set("Printing", "showImgDiameter", value);
        }
        public bool showImgCapacity
        {
            get => m_configApp.GetBool("Printing", "showImgCapacity", true);
            set => m_configApp.Set("Printing", "showImgCapacity", value);
        }
        public string mhStartName => m_configApp.GetString("Printing", "mhStartName", "");

        public string mhEndName => m_configApp.GetString("Printing", "mhEndName", "");

        public bool inspInFlowDirection => m_configApp.GetBool("Printing", "inspInFlowDirection", true);

        public float VideoAspect => clsNum.ToSng(txtVideoAspect);

        /// <summary>
        /// All three limits default to 5 percent when their key is missing.
        /// </summary>
        public float OvalityLimitPC => m_configApp.GetFloat("Printing", "OvalityLimitPC", 5);

        public float DiameterLimitPC => m_configApp.GetFloat("Printing", "DiameterLimitPC", 5);

        public float AreaLimitPC => m_configApp.GetFloat("Printing", "AreaLimitPC", 5);

        public int zoomIndex { set => m_configApp.Set("Printing", "zoomIndex", value); }
        public int columnsIndex { set => m_configApp.Set("Printing", "columnsIndex", value); }
        public int rowsIndex { set => m_configApp.Set("Printing", "rowsIndex", value); }

        public string VideoDocumentName => m_configVideo.DocumentFullName;
        public string PdfReportFile
        {
            set
            {
                // Written to the same laser-type section that the scan properties read from.
                m_configVideo.Set(VideoConfigSectionName, "PdfReportFile", value);
            }
        }
        public LaserData[] LaserData
        {
            get
            {
                // Each row of the RadiusScan section gives one ring, with column 1 holding the
                // serialized text that the LaserData constructor parses. The section is read again
                // on every access.
                var keys = this.m_configVideo.GetKeysAndValues("RadiusScan");
                return Enumerable.Range(0, keys.GetLength(0)).Select(i => new LaserData(keys[i, 1])).ToArray();
            }
        }
    }
}
