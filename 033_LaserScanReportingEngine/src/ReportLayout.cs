/*
 * Mutable value type holding page, report area, graph and cell sizes as integer fields; copies are
 * independent, so changing a copy leaves the original unchanged.
 */
namespace LaserScan.Reporting.Engine
{
    public struct ReportLayout
    {
        public int PageWMM;
        public int PageHMM;
        public int ReportL;
        public int ReportT;
        public int ReportR;
        public int ReportB;
        public int ReportW;
        public int ReportH;
        public int GraphH;
        public int GraphW;
        public int GraphX;
        public int GraphY;
        public int GraphMarginT;
        public int GraphMarginB;
        public int TitleCellH;
        public int TitleCellW;
        public int HeaderCellH;
        public int HeaderCellW;
    }
}
