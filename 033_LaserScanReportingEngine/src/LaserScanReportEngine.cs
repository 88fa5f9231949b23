/*
 * Renders multi-section laser scan pipe inspection reports with GDI+, working in millimetres
 * throughout. CalculateLayout fixes the page, header and graph rectangles. BeginPrint turns the
 * scan samples into statistics, axis bounds and scale factors, all held in a ReportRenderState.
 * PrintPage is then called once per page and draws from that state; in image mode each call draws
 * one page of the current section (ovality pages with front-view pictures, diameter and capacity
 * pages with side-scan maps) and advances the picture indexes, section and page counter, returning
 * true until the section reaches Finished. Without images, one overview page holds all three
 * graphs.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LaserScan.Reporting.Engine.Contracts;
using Microsoft.Extensions.Logging;

namespace LaserScan.Reporting.Engine;

/// <summary>
/// Core GDI+ rendering engine for laser scan reports.
/// 
/// This class implements the complete report generation pipeline:
/// 1. CalculateLayout() — Computes pixel-accurate page geometry (A4/Letter, portrait/landscape).
/// 2. BeginPrint() — Computes scan statistics (mean/median diameter, ovality peaks, capacity percentages)
///    and scale factors for matching scan distance to physical report graph points.
/// 3. PrintPage() — Main dispatcher which draws either the overview page (combined 3 graphs)
///    or section-split pages (Ovality, Diameter, Capacity) with corresponding scan images.
/// 4. DrawOvalityGraph, DrawDiameterGraph, DrawCapacityGraph — Drawing of axes, 
///    tick marks, grid lines, data lines, boundary limits, and rotated axis labels.
/// </summary>
public class LaserScanReportEngine
{
    // ====== Resource Strings ======
    private const string STR_OVALITY = "Ovality";
    /// <summary>
    /// Fixed English captions for page titles, axis labels, legends and the side-scan radius
    /// legend.
    /// </summary>
    private const string STR_DIAMETER_MEDIAN = "Median Diameter";
    private const string STR_DIAMETER_MEAN = "Mean Diameter";
    private const string STR_CAPACITY_PC = "Capacity in % of expected Capacity";
    private const string STR_CAPACITY = "Capacity";
    private const string STR_DISTANCE = "Distance";
    private const string STR_PAGE = "Page";
    private const string STR_MEAN = "mean";
    private const string STR_MEDIAN_CAPACITY_PC = "Capacity in % of median Capacity";
    private const string STR_90_PERCENT_FRAKTIL = "90%-Fraktil";
    private const string STR_MAX_OVALITY = "Max. allowed Ovality";
    private const string STR_DIAMETER_MAX = "Max. Diameter";
    private const string STR_DIAMETER_MIN = "Min. Diameter";
    private const string STR_AVG_RADIUS = "Avg. Radius";
    private const string STR_MIN_RADIUS = "Min. Radius";
    private const string STR_MAX_RADIUS = "Max. Radius";
    private const string STR_RADIUS_MAP = "Radius Map";
    private const string STR_START_MH = "Start MH:";
    private const string STR_END_MH = "End MH:";

    /// <summary>
    /// Supplies front-view bitmaps looked up by scan distance for the ovality pages; it is used
    /// without a null check, unlike the two fields below.
    /// </summary>
    private readonly IReportFrontScanProvider _frontScanProvider;
    /// <summary>
    /// May be null; every use checks it first, and null means the diameter and capacity sections
    /// print their graph only.
    /// </summary>
    private readonly IReportSideScanProvider? _sideScanProvider;
    private readonly ILogger? _logger;

    /// <summary>
    /// Initializes a new instance of the LaserScanReportEngine.
    /// </summary>
    /// <param name="frontScanProvider">Provider for front view images.</param>
    /// <param name="logger">Logger for diagnostic and failure reporting.</param>
    /// <param name="sideScanProvider">Provider for side scan images.</param>
    public LaserScanReportEngine(IReportFrontScanProvider frontScanProvider, ILogger logger, IReportSideScanProvider? sideScanProvider)
    {
        // With a null side-scan provider, the diameter and capacity sections each yield a single
        // graph page.
        _frontScanProvider = frontScanProvider;
        _logger = logger;
        _sideScanProvider = sideScanProvider;
    }

    /// <summary>
    /// Computes the absolute geometry of the page and its components based on portrait/landscape settings and paper size.
    /// Computes absolute boundaries of the title block and the graph area.
    /// </summary>
    public ReportLayout CalculateLayout(IReportOptions options, bool hasImages)
    {
        // Title row 8 mm and header rows 7 mm high; every size here is in millimetres, matching
        // the Millimeter page unit PrintPage sets.
        var layout = new ReportLayout
        {
            TitleCellH = 8,
            HeaderCellH = 7
        };

        // Paper dimensions in mm
        if (options.PageA4)
        {
            // A4 is 210 × 297 mm; otherwise US Letter, rounded to 216 × 279 mm.
            layout.PageWMM = 210;
            layout.PageHMM = 297;
        }
        else
        {
            layout.PageWMM = 216;
            layout.PageHMM = 279;
        }

        // Left margin 15 mm and top margin 10 mm in portrait.
        layout.ReportL = 15;
        layout.ReportT = 10;

        // Landscape swaps the page dimensions and also the left and top margins, so the wider 15
        // mm margin moves to the top edge.
        if (options.Landscape)
        {
            (layout.PageHMM, layout.PageWMM) = (layout.PageWMM, layout.PageHMM);
            (layout.ReportT, layout.ReportL) = (layout.ReportL, layout.ReportT);
        }

        layout.ReportR = 10;
        layout.ReportB = 10;

        // Example, A4 portrait: the report area is 210 − 15 − 10 = 185 mm wide and 297 − 10 − 10 =
        // 277 mm high; landscape gives 277 × 185.
        layout.ReportW = layout.PageWMM - layout.ReportL - layout.ReportR;
        layout.ReportH = layout.PageHMM - layout.ReportT - layout.ReportB;

        // Integer division splits the width into eighths: two for the logo and contractor block
        // and six for the title. With 185 mm, HeaderCellW = 23 and TitleCellW = 138, leaving one
        // millimetre unallocated.
        layout.TitleCellW = layout.ReportW / 8 * 6;
        layout.HeaderCellW = layout.ReportW / 8;

        if(hasImages)
        {
            // Upper section for images (50%)
            layout.GraphMarginT = 4;
            layout.GraphMarginB = 8;
            // The graph starts just below the upper half. For A4 portrait, GraphY = 10 + 138 + 4 =
            // 152 and GraphH = 277 − 138 − 4 − 8 = 127.
            layout.GraphY = layout.ReportT + (int)(layout.ReportH * 0.5f) + layout.GraphMarginT;
            layout.GraphH = layout.ReportH - (int)(layout.ReportH * 0.5f) - layout.GraphMarginT - layout.GraphMarginB;
        }
        else
        {
            // Lower section for 3 separate plotting graphs
            layout.GraphMarginT = 3;
            layout.GraphMarginB = 8;
            // Without images, the band under the header is split into three equal slots, one per
            // graph. A4 portrait gives GraphY = 10 + 8 + 14 + 3 = 35 and GraphH = (255 / 3) − 3 −
            // 8 = 74; PrintPage repeats this arithmetic for its overview page.
            layout.GraphY = layout.ReportT + layout.TitleCellH + 2 * layout.HeaderCellH + layout.GraphMarginT;
            layout.GraphH = ((layout.ReportH - layout.TitleCellH - 2 * layout.HeaderCellH) / 3) - layout.GraphMarginT - layout.GraphMarginB;
        }

        // The 12 mm left inset leaves room for the Y-axis labels and the rotated axis title;
        // GraphW = ReportW − 15 leaves 3 mm free on the right.
        layout.GraphX = layout.ReportL + 12;
        layout.GraphW = layout.ReportW - 15;

        return layout;
    }

    /// <summary>
    /// Iterates through all scan distance samples to find boundaries:
    /// - Median/Mean Diameter of the pipe line.
    /// - Max/Min Diameter (with user-defined limit offsets).
    /// - Max/Min Capacity % with custom tolerance thresholds.
    /// - 90th percentile fraktil ovality values.
    /// - Sets up the vertical scales and horizontal distance scaling factors.
    /// </summary>
    public ReportRenderState BeginPrint(IReportOptions options, ReportLayout layout)
    {
        // Statistics are computed before scales because ComputeScales reads OvalityMaxPC and the
        // offset diameter and capacity bounds.
        var state = new ReportRenderState();
        var scanData = options.ScanData;

        _logger?.LogInformation("Beginning report print with {ScanDataCount} scan data points.", scanData.Length);

        // With no samples, the state is returned without statistics or scales. The median,
        // percentile and distance-span steps index into the data and need at least one sample.
        if (scanData.Length == 0)
        {
            _logger?.LogWarning("Scan data is empty. Report statistics and graphs cannot be computed.");
            return state;
        }

        // ===== STATISTICS CALCULATION =====
        ComputeScanStatistics(state, scanData, options);

        // ===== SCALING CALCULATION =====
        ComputeScales(state, layout, scanData);

        // Compile ovality peaks
        state.OvalityPeakPoints = OvalityPeakAnalyzer.GetOvalityPeaks(scanData);
        // These filtered points are the ones PrintOvalityPage pairs with front-view pictures,
        // three per page. X holds the scan distance in mm and Y the ovality in percent.
        state.OvalityPointsOverThreshold = OvalityPeakAnalyzer.GetOvalityPointsOverThreshold(
            state.OvalityPeakPoints, scanData, options.OvalityLimitPC, options.PrintAllPeaks);

        _logger?.LogInformation(
            "Report statistics computed: DiameterMedianMM={DiameterMedianMM:F2}, DiameterMeanMM={DiameterMeanMM:F2}, OvalityMaxPC={OvalityMaxPC:F2}, PeakCount={PeakCount}.",
            state.DiameterMedianMM, state.DiameterMeanMM,
            state.OvalityMaxPC, state.OvalityPeakPoints.Count);

        // PrintPage advances this mutable state page by page. It must be built from the same
        // layout later passed to PrintPage, because the scales depend on that layout's GraphW and
        // GraphH.
        return state;
    }

    private static void ComputeScanStatistics(ReportRenderState state, ReportDataPoint[] scanData, IReportOptions options)
    {
        // OvalityMaxPC starts at the configured limit and is only ever raised, so the ovality axis
        // always reaches at least the limit line.
        state.OvalityMaxPC = options.OvalityLimitPC;

        var diamSetMM = new List<float>();
        var ovalityValues = new List<float>();

        foreach (var pt in scanData)
        {
            ovalityValues.Add(pt.OvalityPC);
            if (pt.OvalityPC > state.OvalityMaxPC) state.OvalityMaxPC = pt.OvalityPC;

            if (pt.DiameterMM > state.DiameterPipeMaxMM) state.DiameterPipeMaxMM = pt.DiameterMM;
            if (pt.DiameterMM < state.DiameterPipeMinMM) state.DiameterPipeMinMM = pt.DiameterMM;

            diamSetMM.Add(pt.DiameterMM);

            if (pt.AreaPC > state.AreaMaxPC) state.AreaMaxPC = pt.AreaPC;
            if (pt.AreaPC < state.AreaMinPC) state.AreaMinPC = pt.AreaPC;
        }

        // Calculate median/mean diameters
        diamSetMM.Sort();
        // This is the upper median: for an even count the higher of the two middle values is
        // taken. For example, the sorted diameters 298, 300, 302, 305 give index 2, which is 302.
        state.DiameterMedianMM = diamSetMM[diamSetMM.Count / 2];
        state.DiameterMeanMM = diamSetMM.Average();

        // Calculate 90% fraction percentile of ovalities
        ovalityValues.Sort();
        // The index is 90 % of the count, truncated: 10 values give index 9 (the largest), 25
        // values give index 22, and a single value gives index 0.
        state.NinetyPercentFraktil = ovalityValues[(int)(ovalityValues.Count * 0.9f)];

        // The chosen reference (median or mean) anchors the diameter limit percentages and the
        // reference line drawn on the diameter graph.
        float referenceDiam = options.MedianAsReferenceLine ? state.DiameterMedianMM : state.DiameterMeanMM;

        // Initial boundaries including limits
        if (state.AreaMaxPC < 100f + options.AreaLimitPC + 1f)
        {
            // The capacity axis always spans at least 100 ± (limit + 1) %, so both limit lines
            // stay visible; AreaLimitPC 10 forces at least 89..111.
            state.AreaMaxPC = 100f + options.AreaLimitPC + 1f;
        }

        if (state.AreaMinPC > 100f - options.AreaLimitPC - 1f)
        {
            state.AreaMinPC = 100f - options.AreaLimitPC - 1f;
        }

        // Calculate Diameter Y-Axis boundaries with diameter limits
        if (state.DiameterPipeMaxMM / referenceDiam * 100f < (100f + options.DiameterLimitPC + 1f))
        {
            // The measured extremes are compared as a percentage of the reference. When they lie
            // inside limit + 1 %, the axis is widened to that band instead. Example: reference 300
            // mm, limit 5 %. A pipe maximum of 310 mm (103.3 %) is below 106 %, so DiameterMaxMM =
            // 318 mm; a pipe maximum of 330 mm is used as is.
            state.DiameterMaxMM = referenceDiam * ((100f + options.DiameterLimitPC + 1f) / 100f);
        }
        else
        {
            state.DiameterMaxMM = state.DiameterPipeMaxMM;
        }

        // The same rule applies at the bottom. With the same numbers, a pipe minimum of 290 mm
        // (96.7 %) is above 94 %, giving DiameterMinMM = 282 mm.
        if (state.DiameterPipeMinMM / referenceDiam * 100f > (100f - options.DiameterLimitPC - 1f))
        {
            state.DiameterMinMM = referenceDiam * ((100f - options.DiameterLimitPC - 1f) / 100f);
        }
        else
        {
            state.DiameterMinMM = state.DiameterPipeMinMM;
        }

        // Apply optional axis bounds padding
        state.DiameterMaxMMWithOffset = state.DiameterMaxMM;
        // The axes and plotted lines use the WithOffset bounds; without a positive offset they
        // equal the plain bounds.
        state.DiameterMinMMWithOffset = state.DiameterMinMM;
        state.AreaMaxPCWithOffset = state.AreaMaxPC;
        state.AreaMinPCWithOffset = state.AreaMinPC;

        // The offset is a fraction of the range added to both ends. A range of 282..318 mm with
        // offset 0.1 adds 3.6 mm each way, giving 278.4..321.6 mm.
        if (options.VerticalAxisScaleOffset > 0f)
        {
            float dRange = state.DiameterMaxMM - state.DiameterMinMM;
            state.DiameterMaxMMWithOffset += dRange * options.VerticalAxisScaleOffset;
            state.DiameterMinMMWithOffset -= dRange * options.VerticalAxisScaleOffset;

            float aRange = state.AreaMaxPC - state.AreaMinPC;
            state.AreaMaxPCWithOffset += aRange * options.VerticalAxisScaleOffset;
            state.AreaMinPCWithOffset -= aRange * options.VerticalAxisScaleOffset;
        }
    }

    private static void ComputeScales(ReportRenderState state, ReportLayout layout, ReportDataPoint[] scanData)
    {
        // Scales are data units per millimetre of graph. For distance, the scanned span is divided
        // by GraphW and rounded up to a whole number, so the whole run fits; a 5000 mm run on a
        // 170 mm graph gives ceil(29.4) = 30.
        state.ScaleDistMM = GetScale(layout.GraphW, scanData[scanData.Length - 1].DistMM - scanData[0].DistMM);
        // The ovality axis starts at 0. Rounding to two decimals can lower the ratio by up to
        // 0.005, so adding 0.01 keeps GraphH × scale at or above OvalityMaxPC. Example: 10 % over
        // 74 mm gives 0.135 → 0.14, plus 0.01 = 0.15, so the top label reads 11.1 %.
        state.OvalityScale = (float)Math.Round(state.OvalityMaxPC / layout.GraphH, 2) + 0.01f;
        // Example: 278.4..321.6 mm over 74 mm gives 43.2 / 74 = 0.584, rounded to 0.58 mm of
        // diameter per mm of graph.
        state.DiameterScale = (float)Math.Round((state.DiameterMaxMMWithOffset - state.DiameterMinMMWithOffset) / layout.GraphH, 2);
        state.AreaScale = (float)Math.Round((state.AreaMaxPCWithOffset - state.AreaMinPCWithOffset) / layout.GraphH, 2);
    }

    /// <summary>
    /// Prints an individual report page on the provided GDI+ graphics context.
    /// Dispatches to Ovality, Diameter, or Capacity section depending on state.CurrentSection enum.
    /// </summary>
    public bool PrintPage(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options, IReportHeader header, IReportContractor contractor)
    {
        _logger?.LogDebug("Printing page {PageNumber}, section: {CurrentSection}.", state.CurrentPage, state.CurrentSection);
        // Every layout number is in millimetres, so the page unit must be set before anything is
        // drawn.
        g.PageUnit = GraphicsUnit.Millimeter;

        // Any image option selects the sectioned multi-page mode. Each call draws one page for
        // CurrentSection, and the section handlers decide whether that section continues on the
        // next call.
        if (options.ShowImgOvality || options.ShowImgDiameter || options.ShowImgCapacity)
        {
            switch (state.CurrentSection)
            {
                case ReportSection.Ovality:
                    PrintOvalityPage(g, layout, state, options, header, contractor);
                    break;
                case ReportSection.Diameter:
                    PrintDiameterPage(g, layout, state, options, header, contractor);
                    break;
                case ReportSection.Capacity:
                    PrintCapacityPage(g, layout, state, options, header, contractor);
                    break;
                // Fotos3D draws nothing and only moves to the next section, so this call prints no
                // page content.
                case ReportSection.Fotos3D:
                    state.CurrentSection++;
                    break;
            }

            // DrawPageNumber increments CurrentPage after every page. When the page just drawn
            // ended the last section, the decrement leaves CurrentPage at that page's number, and
            // false tells the caller no pages remain.
            if (state.CurrentSection == ReportSection.Finished)
            {
                state.CurrentPage--;
                return false;
            }
            return true;
        }
        else
        {
            // Classic layout without images: draw overview page with 3 graphs
            var newLayout = layout;
            // The graph geometry is recomputed as in CalculateLayout's no-image branch, so the
            // overview always gets three stacked slots whatever hasImages the layout was built
            // with.
            newLayout.GraphY = layout.ReportT + layout.TitleCellH + 2 * layout.HeaderCellH + layout.GraphMarginT;
            newLayout.GraphH = ((layout.ReportH - layout.TitleCellH - 2 * layout.HeaderCellH) / 3) - layout.GraphMarginT - layout.GraphMarginB;

            string overviewPageTitle = "Ovality, " + (options.MedianAsReferenceLine ? STR_DIAMETER_MEDIAN : STR_DIAMETER_MEAN) + " & Capacity";

            DrawPageHeader(g, newLayout, header, contractor, overviewPageTitle);

            DrawOvalityGraph(g, newLayout, state, options);
            // Each following graph moves down by one slot: graph height plus the bottom and top
            // margins, e.g. 74 + 8 + 3 = 85 mm.
            newLayout.GraphY += newLayout.GraphH + newLayout.GraphMarginB + newLayout.GraphMarginT;

            DrawDiameterGraph(g, newLayout, state, options);
            newLayout.GraphY += newLayout.GraphH + newLayout.GraphMarginB + newLayout.GraphMarginT;

            DrawCapacityGraph(g, newLayout, state, options);

            // Full page done in one call
            return false;
        }
    }

    private void PrintOvalityPage(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options, IReportHeader header, IReportContractor contractor)
    {
        DrawPageHeader(g, layout, header, contractor, STR_OVALITY);

        // A graph-only page is drawn when pictures are off or no point crosses the threshold. With
        // no points, FVPicIndex 0 ≥ 0 ends the section, so either case yields exactly one page.
        if (!options.ShowImgOvality || state.OvalityPointsOverThreshold.Count <= 0) 
        {
            DrawOvalityGraph(g, layout, state, options);
            DrawPageNumber(g, layout, state);

            if (state.FVPicIndex >= state.OvalityPointsOverThreshold.Count || !options.ShowImgOvality)
            {
                state.CurrentSection++;
            }
            return;
        }

        {
            using var fontLabel = new Font("Arial", 8);
            using var penDashLine = new Pen(Color.Black, 0.4f)
            {
                DashStyle = DashStyle.Dash,
                EndCap = LineCap.ArrowAnchor
            };

            // Pictures are 80 × 60 mm boxes placed 82 mm apart in one row, 5 mm below the header
            // band.
            const int PicturesPerPage = 3;
            float x = layout.GraphX;
            float y = layout.ReportT + layout.TitleCellH + 2 * layout.HeaderCellH + 5;
            float w = 80;
            float h = 60;

            // Skip/Take resumes where the previous page stopped; with 7 points, the pages show
            // points 0–2, 3–5 and then 6.
            foreach (var ovalityOverPoint in state.OvalityPointsOverThreshold.Skip(state.FVPicIndex).Take(PicturesPerPage))
            {
                state.TotalPageNumber = state.CurrentPage;
                // FVPicIndex % 3 is the slot on this page. Each page starts at a multiple of 3, so
                // the slots run 0, 1, 2, and the break after slot 2 ends the page.
                int indexInPage = state.FVPicIndex % PicturesPerPage;

                DrawFVPicture(g, layout, state, options, ovalityOverPoint,
                    x + indexInPage * 82,
                    y,
                    w, h, fontLabel, penDashLine);

                // FVPicIndex advances in the shared state, so the next PrintPage call continues
                // with the next picture.
                state.FVPicIndex++;
                if (indexInPage == PicturesPerPage - 1)
                {
                    break;
                }
            }
        }

        // DrawFVPicture's arrows end at graph positions computed from the same scales this graph
        // uses.
        DrawOvalityGraph(g, layout, state, options);

        DrawPageNumber(g, layout, state);

        // The section stays Ovality while pictures remain, so the next call prints another ovality
        // page.
        if (state.FVPicIndex >= state.OvalityPointsOverThreshold.Count || !options.ShowImgOvality)
        {
            state.CurrentSection++;
        }
    }

    private void PrintDiameterPage(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options, IReportHeader header, IReportContractor contractor)
    {
        string diameterTitle = options.MedianAsReferenceLine ? STR_DIAMETER_MEDIAN : STR_DIAMETER_MEAN;
        DrawPageHeader(g, layout, header, contractor, diameterTitle);

        // The side-scan image at SSPicIndex is drawn above the graph only when images are enabled
        // and the index is in range.
        if (options.ShowImgDiameter && _sideScanProvider != null && state.SSPicIndex < _sideScanProvider.SideScanImages.Count)
        {
            DrawSSPicture(g, layout, state, options, state.SSPicIndex);
        }

        DrawDiameterGraph(g, layout, state, options);

        DrawPageNumber(g, layout, state);

        // The section continues while another image follows: with 3 images, the pages use indexes
        // 0, 1 and 2, and then the section ends. Resetting SSPicIndex lets the capacity section
        // start again from the first image. Without images or a provider, the section is a single
        // page.
        if (_sideScanProvider != null && state.SSPicIndex < _sideScanProvider.SideScanImages.Count - 1 && options.ShowImgDiameter)
        {
            state.SSPicIndex++;
        }
        else
        {
            state.CurrentSection++;
            state.SSPicIndex = 0;
        }
    }

    private void PrintCapacityPage(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options, IReportHeader header, IReportContractor contractor)
    {
        // Mirrors the diameter pages and walks the same side-scan image list from index 0.
        DrawPageHeader(g, layout, header, contractor, STR_CAPACITY_PC);

        if (options.ShowImgCapacity && _sideScanProvider != null && state.SSPicIndex < _sideScanProvider.SideScanImages.Count)
        {
            DrawSSPicture(g, layout, state, options, state.SSPicIndex);
        }

        DrawCapacityGraph(g, layout, state, options);

        DrawPageNumber(g, layout, state);

        if (_sideScanProvider != null && state.SSPicIndex < _sideScanProvider.SideScanImages.Count - 1 && options.ShowImgCapacity)
        {
            state.SSPicIndex++;
        }
        else
        {
            state.CurrentSection++;
            state.SSPicIndex = 0;
        }
    }

    /// <summary>
    /// Draws standard header block including Logo, Contractor Details, Info blocks, and page titles.
    /// </summary>
    public void DrawPageHeader(Graphics g, ReportLayout layout, IReportHeader header, IReportContractor contractor, string pageTitle)
    {
        // Landscape (width greater than height) gets 8 pt text and a 14 pt title; portrait gets 6
        // pt and 10 pt.
        float regularFontSize = layout.PageWMM > layout.PageHMM ? 8 : 6;
        float titleFontSize = layout.PageWMM > layout.PageHMM ? 14 : 10;

        using var penBlack = new Pen(Color.Black, 0.4f);
        using var penGrid = new Pen(Color.Black, 0.2f);
        using var fontRegular = new Font("Arial", regularFontSize, FontStyle.Regular);
        using var fontTitle = new Font("Arial", titleFontSize, FontStyle.Bold);
        using var format = new StringFormat();

        int reportW = layout.ReportW;
        int reportH = layout.ReportH;
        int headerCellW = layout.HeaderCellW;
        int headerCellH = layout.HeaderCellH;
        int reportL = layout.ReportL;
        int reportT = layout.ReportT;
        int titleCellH = layout.TitleCellH;
        int titleCellW = layout.TitleCellW;

        // A frame around the whole report area.
        var reportRect = new Rectangle(reportL, reportT, reportW, reportH);
        g.DrawRectangle(penBlack, reportRect);

        // The rules under the title and under the first header row span columns 2–7 only. A
        // full-width rule closes the header band at TitleCellH + 2 × HeaderCellH.
        g.DrawLine(penGrid, reportL + 2 * headerCellW, reportT + titleCellH, reportL + reportW, reportT + titleCellH);
        g.DrawLine(penGrid, reportL + 2 * headerCellW, reportT + titleCellH + headerCellH, reportL + reportW, reportT + titleCellH + headerCellH);
        g.DrawLine(penGrid, reportL, reportT + titleCellH + 2 * headerCellH, reportL + reportW, reportT + titleCellH + 2 * headerCellH);

        // Vertical rules at the left edge of columns 2–7. The column-2 rule runs from the report
        // top to set off the logo block; the others start below the title row.
        for (int x = 2; x < 8; x++)
        {
            int gridYT = x == 2 ? reportT : reportT + titleCellH;
            g.DrawLine(penGrid, reportL + x * headerCellW, gridYT, reportL + x * headerCellW, reportT + titleCellH + 2 * headerCellH);
        }

        // Logo failures are logged and skipped, so the rest of the header still prints.
        if (!string.IsNullOrEmpty(contractor.LogoFile) && File.Exists(contractor.LogoFile))
        {
            try
            {
                using var logo = LoadImage(contractor.LogoFile, _logger);
                if (logo != null)
                {
                    // The logo box spans two header cells minus 1 mm and is 11 mm high; an aspect
                    // of 1 keeps the bitmap's own proportions.
                    float logoW = 2 * headerCellW - 1;
                    float logoH = 11;
                    CalculatePictureSizeWithAspect(logo, ref logoW, ref logoH, 1);
                    g.DrawImage(logo, new RectangleF(reportL + 1, reportT + 1, logoW, logoH));
                }
            }
            catch (Exception ex)
            {
                _logger?.LogWarning(ex, "Failed to render contractor logo from {LogoFile}.", contractor.LogoFile);
            }
        }

        // The first three labels go in column 0 under the logo. The last three go in column 1,
        // each paired by index with the icon in contractorImages.
        var contractorLabels = new[]
        {
            contractor.CompanyName,
            contractor.StreetAndNo,
            contractor.PlzCity,
            contractor.TelNumber,
            contractor.Email,
            contractor.WebLink
        };

        var contractorImages = new[]
        {
            contractor.TelNumberImage,
            contractor.EmailImage,
            contractor.WebLinkImage
        };

        // Rows are 80/30 ≈ 2.67 mm apart, starting 14 mm below the report top.
        float xStep = 80f / 30.0f;

        for (int i = 0; i < 3; i++)
        {
            // The first row, the company name, is bold.
            using var labelFont = (i == 0) ? new Font("Arial", regularFontSize, FontStyle.Bold) : new Font("Arial", regularFontSize, FontStyle.Regular);
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            var rect = new RectangleF(reportL, reportT + 14 + i * xStep, headerCellW, xStep);
            DrawStringAndShrinkToFit(g, contractorLabels[i], labelFont, Brushes.Black, rect, format);
        }

        for (int i = 0; i < 3; i++)
        {
            using var labelFont = new Font("Arial", regularFontSize, FontStyle.Regular);
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            // A square icon cell xStep wide sits at the left of column 1; the text takes the rest
            // of the cell.
            var imgRect = new RectangleF(reportL + headerCellW, reportT + 14 + i * xStep, xStep, xStep);
            var textRect = new RectangleF(reportL + headerCellW + xStep, reportT + 14 + i * xStep, headerCellW - xStep, xStep);

            if (!string.IsNullOrEmpty(contractorImages[i]) && File.Exists(contractorImages[i]))
            {
                try
                {
                    using var img = LoadImage(contractorImages[i], _logger);
                    if (img != null)
                    {
                        g.DrawImage(img, imgRect);
                    }
                }
                catch (Exception ex)
                {
                    _logger?.LogWarning(ex, "Failed to render contractor image: {ImageFile}.", contractorImages[i]);
                }
            }

            DrawStringAndShrinkToFit(g, contractorLabels[3 + i], labelFont, Brushes.Black, textRect, format);
        }

        format.Alignment = StringAlignment.Near;
        format.LineAlignment = StringAlignment.Center;
        // The title sits in the six title cells to the right of the logo block, inset 2 mm.
        var titleRect = new RectangleF(reportL + 2 * headerCellW + 2, reportT + 0.5f, titleCellW, titleCellH);
        DrawStringAndShrinkToFit(g, header.ReportTitle + ": " + pageTitle, fontTitle, Brushes.Black, titleRect, format);

        var headerValues = new[]
        {
            header.Cell01Label, header.Cell02Label, header.Cell03Label, header.Cell04Label, header.Cell05Label, header.Cell06Label,
            header.Cell01Value, header.Cell02Value, header.Cell03Value, header.Cell04Value, header.Cell05Value, header.Cell06Value,
            header.Cell07Label, header.Cell08Label, header.Cell09Label, header.Cell10Label, header.Cell11Label, header.Cell12Label,
            header.Cell07Value, header.Cell08Value, header.Cell09Value, header.Cell10Value, header.Cell11Value, header.Cell12Value
        };

        // Four half-height rows: labels, values, labels, values. Label rows are bold. The index
        // row*6 + column-2 walks the 24 header entries in that order.
        for (int row = 0; row < 4; row++)
        {
            using var colFont = (row % 2 == 0) ? new Font("Arial", regularFontSize, FontStyle.Bold) : new Font("Arial", regularFontSize, FontStyle.Regular);
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            for (int x = 2; x < 8; x++)
            {
                string text = headerValues[row * 6 + x - 2];
                var rect = new RectangleF(reportL + x * headerCellW + 0.5f, reportT + titleCellH + row * (headerCellH / 2f), headerCellW - 1, headerCellH / 2f);
                DrawStringAndShrinkToFit(g, text, colFont, Brushes.Black, rect, format);
            }
        }
    }

    /// <summary>
    /// Draws ovality plot axes, ovality line, and ovality limit line.
    /// </summary>
    public void DrawOvalityGraph(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options)
    {
        using var fontAxisLabel = new Font("Arial", 5, FontStyle.Regular);
        using var fontLegend = new Font("Arial", 6, FontStyle.Regular);
        using var penBlack = new Pen(Color.Black, 0.2f);
        using var penGrid = new Pen(Color.LightGray, 0.1f);
        using var penLine = new Pen(Color.Red, 0.2f);

        DrawGraphFrame(g, layout, penBlack);
        DrawXAxis(g, layout, state, options, fontAxisLabel, penBlack, penGrid);
        // The Y axis starts at 0 with OvalityScale percent per mm; labels show one decimal.
        DrawYAxis(g, layout, 0, state.OvalityScale, y => y.ToString("F1"), fontAxisLabel, penBlack, penGrid);
        DrawRotatedYLabel(g, layout, "Ovality [%] = (max.Ø - mean Ø) / mean Ø x 100", fontAxisLabel);
        // Each sample's height above the graph bottom is its ovality divided by the scale; 3 % at
        // a scale of 0.15 gives 20 mm.
        DrawDataLine(g, options.ScanData, state, layout, penLine, (pt) => pt.OvalityPC / state.OvalityScale);

        // Draw ovality limit line
        if (options.OvalityLimitPC >= 0f && options.OvalityLimitPC <= state.OvalityMaxPC)
        {
            // After BeginPrint, OvalityMaxPC is never below the limit, so this branch runs
            // whenever the limit is non-negative. The 90 % percentile label is drawn only together
            // with the limit line.
            using var penDashLineRed = new Pen(Color.Red, 0.5f) { DashStyle = DashStyle.Dash };
            using var legendFormat = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center };

            // The limit line's y uses the same mapping as the data line, measured up from the
            // graph bottom.
            float yLine = layout.GraphY + layout.GraphH - options.OvalityLimitPC / state.OvalityScale;
            g.DrawLine(penDashLineRed, layout.GraphX, yLine, layout.GraphX + layout.GraphW, yLine);

            string limitText = "Max. allowed Ovality: " + options.OvalityLimitPC + "%";
            var sz1 = g.MeasureString(limitText, fontLegend);
            // Legend boxes are right-aligned 4 mm inside the graph and filled white so grid lines
            // do not cross the text. The limit text sits just below its line; the percentile text
            // sits at the graph top.
            var r1 = new RectangleF(layout.GraphX + layout.GraphW - sz1.Width - 4, yLine + 1, sz1.Width + 1, sz1.Height + 1);
            g.FillRectangle(Brushes.White, r1);
            g.DrawString(limitText, fontLegend, Brushes.Red, r1, legendFormat);

            limitText = "90%-Fraktil: " + state.NinetyPercentFraktil.ToString("0.0") + "%";
            sz1 = g.MeasureString(limitText, fontLegend);
            r1 = new RectangleF(layout.GraphX + layout.GraphW - sz1.Width - 4, layout.GraphY + 1, sz1.Width + 1, sz1.Height + 1);
            g.FillRectangle(Brushes.White, r1);
            g.DrawString(limitText, fontLegend, Brushes.Red, r1, legendFormat);
        }
    }

    /// <summary>
    /// Draws diameter plot line, reference line and diameter limit lines.
    /// </summary>
    public void DrawDiameterGraph(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options)
    {
        using var fontAxisLabel = new Font("Arial", 5, FontStyle.Regular);
        using var fontLegend = new Font("Arial", 6, FontStyle.Regular);
        using var penBlack = new Pen(Color.Black, 0.2f);
        using var penGrid = new Pen(Color.LightGray, 0.1f);
        using var penLine = new Pen(Color.Blue, 0.2f);

        DrawGraphFrame(g, layout, penBlack);
        DrawXAxis(g, layout, state, options, fontAxisLabel, penBlack, penGrid);
        // Y values start at DiameterMinMMWithOffset. When UnitMM is off, the labels are converted
        // to inches with two decimals, while the data stays in mm.
        DrawYAxis(g, layout, state.DiameterMinMMWithOffset, state.DiameterScale,
            y => options.UnitMM ? y.ToString("0.0") : MmToInch((float)y).ToString("0.00"), fontAxisLabel, penBlack, penGrid);

        string yLabelText = (options.MedianAsReferenceLine ? STR_DIAMETER_MEDIAN : STR_DIAMETER_MEAN) + (options.UnitMM ? " [mm]" : " [inch]");
        DrawRotatedYLabel(g, layout, yLabelText, fontAxisLabel);

        float referenceDiam = options.MedianAsReferenceLine ? state.DiameterMedianMM : state.DiameterMeanMM;
        // Height above the bottom is (diameter − axis minimum) / scale, e.g. (300 − 278.4) / 0.58
        // ≈ 37.2 mm.
        DrawDataLine(g, options.ScanData, state, layout, penLine, (pt) => (pt.DiameterMM - state.DiameterMinMMWithOffset) / state.DiameterScale);

        using var penDashLine = new Pen(Color.Blue, 0.5f);
        // The reference line is drawn solid. DashStyle is switched only afterwards, so the two
        // limit lines that reuse this pen come out dashed.
        float yDiamReference = layout.GraphY + layout.GraphH - (referenceDiam - state.DiameterMinMMWithOffset) / state.DiameterScale;
        g.DrawLine(penDashLine, layout.GraphX, yDiamReference, layout.GraphX + layout.GraphW, yDiamReference);
        penDashLine.DashStyle = DashStyle.Dash;

        using var format = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center };
        // Called with +limit and then −limit to draw the upper and lower tolerance lines.
        DrawDiameterLimitLine(g, layout, state, options, referenceDiam, options.DiameterLimitPC, fontLegend, penDashLine, format);
        DrawDiameterLimitLine(g, layout, state, options, referenceDiam, -options.DiameterLimitPC, fontLegend, penDashLine, format);

        // The top-left legend lists the measured minimum, the reference and the measured maximum
        // diameter.
        string labelText = DiameterToText(options, STR_DIAMETER_MIN, state.DiameterPipeMinMM) + "   " +
                           DiameterToText(options, (options.MedianAsReferenceLine ? STR_DIAMETER_MEDIAN : STR_DIAMETER_MEAN), referenceDiam) + "   " +
                           DiameterToText(options, STR_DIAMETER_MAX, state.DiameterPipeMaxMM);

        var size = g.MeasureString(labelText, fontLegend);
        var rect = new RectangleF(layout.GraphX + 1, layout.GraphY + 1, size.Width + 1, size.Height + 1);
        g.FillRectangle(Brushes.White, rect);
        g.DrawString(labelText, fontLegend, Brushes.Blue, rect, format);
    }

    private void DrawDiameterLimitLine(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options,
        float referenceLine, float limitPC, Font fontLegend, Pen pen, StringFormat format)
    {
        // The value at limitPC percent from the reference: 300 mm at +5 gives 315 mm, and at −5
        // gives 285 mm.
        float radius = referenceLine * ((100f + limitPC) / 100f);
        float y = layout.GraphY + layout.GraphH - (radius - state.DiameterMinMMWithOffset) / state.DiameterScale;
        g.DrawLine(pen, layout.GraphX, y, layout.GraphX + layout.GraphW, y);

        // The label reads "+ 5%" or "- 5%".
        string text = (limitPC >= 0f ? "+ " : "- ") + Math.Abs(limitPC) + "%";
        var size = g.MeasureString(text, fontLegend);
        // The upper line's label goes 1 mm below it and the lower line's 4 mm above it, so both
        // labels sit inside the tolerance band.
        float textY = limitPC >= 0f ? y + 1 : y - 4;
        var rect = new RectangleF(layout.GraphX + layout.GraphW - size.Width - 4, textY, size.Width + 1, size.Height + 1);
        g.FillRectangle(Brushes.White, rect);
        g.DrawString(text, fontLegend, Brushes.Blue, rect, format);
    }

    private string DiameterToText(IReportOptions options, string label, float diamMM)
    {
        // Example: 300 mm gives "Min. Diameter: 300.0 [mm]", or 11.81 [inch] in imperial units.
        return label + ": " + (options.UnitMM ? diamMM.ToString("0.0 [mm]") : MmToInch(diamMM).ToString("0.00 [inch]"));
    }

    /// <summary>
    /// Draws cross-section capacity percentage diagram, tracking % of expected capacity with limit lines.
    /// </summary>
    public void DrawCapacityGraph(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options)
    {
        using var fontAxisLabel = new Font("Arial", 5, FontStyle.Regular);
        using var fontLegend = new Font("Arial", 6, FontStyle.Regular);
        using var penBlack = new Pen(Color.Black, 0.2f);
        using var penGrid = new Pen(Color.LightGray, 0.1f);
        using var penLine = new Pen(Color.Green, 0.2f);

        DrawGraphFrame(g, layout, penBlack);
        DrawXAxis(g, layout, state, options, fontAxisLabel, penBlack, penGrid);
        // The capacity axis starts at AreaMinPCWithOffset, with percent labels.
        DrawYAxis(g, layout, state.AreaMinPCWithOffset, state.AreaScale, y => y.ToString("0.0") + "%", fontAxisLabel, penBlack, penGrid);
        DrawRotatedYLabel(g, layout, STR_CAPACITY_PC, fontAxisLabel);
        DrawDataLine(g, options.ScanData, state, layout, penLine, (pt) => (pt.AreaPC - state.AreaMinPCWithOffset) / state.AreaScale);

        using var penDashLineGreen = new Pen(Color.Green, 0.5f);
        using var legendFormat = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center };

        // The solid 100 % line marks expected capacity; its label sits 4 mm above it.
        float yDiamReference = layout.GraphY + layout.GraphH - (100f - state.AreaMinPCWithOffset) / state.AreaScale;
        g.DrawLine(penDashLineGreen, layout.GraphX, yDiamReference, layout.GraphX + layout.GraphW, yDiamReference);

        string refLegendText = "100% Capacity";
        var refSize = g.MeasureString(refLegendText, fontLegend);
        var refRect = new RectangleF(layout.GraphX + layout.GraphW - refSize.Width - 4, yDiamReference - 4, refSize.Width + 1, refSize.Height + 1);
        g.FillRectangle(Brushes.White, refRect);
        g.DrawString(refLegendText, fontLegend, Brushes.Green, refRect, legendFormat);

        // Same pattern as the diameter graph: a solid reference line, then dashed limit lines from
        // the same pen.
        penDashLineGreen.DashStyle = DashStyle.Dash;
        DrawCapacityLimitLine(g, layout, state, options, options.AreaLimitPC, fontLegend, penDashLineGreen, legendFormat);
        DrawCapacityLimitLine(g, layout, state, options, -options.AreaLimitPC, fontLegend, penDashLineGreen, legendFormat);
    }

    private void DrawCapacityLimitLine(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options,
        float limitPC, Font fontLegend, Pen pen, StringFormat format)
    {
        // Limits are absolute percentage points around 100: AreaLimitPC 10 gives lines at 110 %
        // and 90 %.
        float area = (100f + limitPC);
        float yArea = layout.GraphY + layout.GraphH - (area - state.AreaMinPCWithOffset) / state.AreaScale;
        g.DrawLine(pen, layout.GraphX, yArea, layout.GraphX + layout.GraphW, yArea);

        string areaLegendText = (limitPC >= 0f ? "+ " : "- ") + Math.Abs(limitPC) + "%";
        var areaSize = g.MeasureString(areaLegendText, fontLegend);
        float areaY = limitPC >= 0f ? yArea + 1 : yArea - 4;
        var areaRect = new RectangleF(layout.GraphX + layout.GraphW - areaSize.Width - 4, areaY, areaSize.Width + 1, areaSize.Height + 1);
        g.FillRectangle(Brushes.White, areaRect);
        g.DrawString(areaLegendText, fontLegend, Brushes.Green, areaRect, format);
    }

    private static void DrawGraphFrame(Graphics g, ReportLayout layout, Pen penBlack)
    {
        // A separator rule across the full report width at the top of this graph's margin, then
        // the plot frame.
        g.DrawLine(penBlack, layout.ReportL, layout.GraphY - layout.GraphMarginT, layout.ReportL + layout.ReportW, layout.GraphY - layout.GraphMarginT);
        g.DrawRectangle(penBlack, new Rectangle(layout.GraphX, layout.GraphY, layout.GraphW, layout.GraphH));
    }

    /// <summary>
    /// yValueGetter returns millimetres above the graph bottom; canvas y grows downward, hence the
    /// subtraction below.
    /// </summary>
    private static void DrawDataLine(Graphics g, ReportDataPoint[] scanData, ReportRenderState state, ReportLayout layout, Pen pen, Func<ReportDataPoint, float> yValueGetter)
    {
        PointF lastP = new PointF();
        PointF newP = new PointF();

        for (int x = 0; x < scanData.Length; x++)
        {
            // X comes from the distance travelled since the first sample: with scale 30, a sample
            // 1500 mm after the start lands 50 mm right of GraphX.
            float canvasX = (scanData[x].DistMM - scanData[0].DistMM) / state.ScaleDistMM + layout.GraphX;
            float canvasY = layout.GraphY + layout.GraphH - yValueGetter(scanData[x]);

            // The first sample only seeds the polyline. Each later one draws a segment from its
            // predecessor, so a single sample draws nothing.
            if (x == 0)
            {
                lastP = new PointF(canvasX, canvasY);
            }
            else
            {
                newP = new PointF(canvasX, canvasY);
                g.DrawLine(pen, lastP, newP);
                lastP = newP;
            }
        }
    }

    private static void DrawRotatedYLabel(Graphics g, ReportLayout layout, string text, Font font)
    {
        using var format = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center };
        // The origin moves 9 mm left of the graph at its vertical middle and is rotated 270° so
        // the text reads bottom to top, centred on the graph. ResetTransform clears the rotation
        // before anything else is drawn.
        g.TranslateTransform(layout.GraphX - 9, layout.GraphY + layout.GraphH - layout.GraphH / 2f);
        g.RotateTransform(270);
        g.DrawString(text, font, Brushes.Black, 0, 0, format);
        g.ResetTransform();
    }

    private void DrawXAxis(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options,
        Font fontAxisLabel, Pen penBlack, Pen penGrid)
    {
        using var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        // The first label, at the graph's left edge, shows the first sample's distance.
        double labelX = options.ScanData[0].DistMM;
        DrawLabelX(g, layout, state, options, labelX, layout.GraphX - 5, fontAxisLabel, format);

        // Grid lines every 5 mm and labels every 10 mm. labelX grows by the distance covered by 5
        // mm, so the label at i mm shows start + i × ScaleDistMM; i = 10 with scale 30 gives start
        // + 300 mm, printed as 0.30 m from a zero start.
        for (int i = 5; i < layout.GraphW; i += 5)
        {
            labelX += 5 * state.ScaleDistMM;
            if ((i % 10) == 0)
            {
                // The 10 mm label box starts 5 mm left of the tick, so its text is centred on the
                // tick.
                DrawLabelX(g, layout, state, options, labelX, layout.GraphX - 5 + i, fontAxisLabel, format);
            }

            // A light grid line across the graph, plus 1 mm black ticks on the top and bottom of
            // the frame.
            g.DrawLine(penGrid, layout.GraphX + i, layout.GraphY, layout.GraphX + i, layout.GraphY + layout.GraphH);
            g.DrawLine(penBlack, layout.GraphX + i, layout.GraphY, layout.GraphX + i, layout.GraphY + 1);
            g.DrawLine(penBlack, layout.GraphX + i, layout.GraphY + layout.GraphH - 1, layout.GraphX + i, layout.GraphY + layout.GraphH);
        }

        // The arrow direction shows whether the inspection ran with the flow.
        string strFlow = options.InspInFlowDirection ? "       >>>>>       " : "       <<<<<       ";
        string labelInfo = STR_START_MH + " " + options.MhStartName + strFlow + STR_DISTANCE + (options.UnitMM ? " [m]" : " [feet]") + strFlow + STR_END_MH + " " + options.MhEndName;
        var rect = new Rectangle(layout.GraphX - 5, layout.GraphY + layout.GraphH + 4, layout.GraphW, 3);
        g.DrawString(labelInfo, fontAxisLabel, Brushes.Black, rect, format);
    }

    private int DrawLabelX(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options,
        double labelX, int graphX, Font fontAxisLabel, StringFormat format)
    {
        // Metres with two decimals, or feet with one; labelX is in mm.
        string txt = options.UnitMM ? (labelX / 1000.0).ToString("0.00") : MmToFt(labelX).ToString("F1");
        var rect = new Rectangle(graphX, layout.GraphY + layout.GraphH + 1, 10, 3);
        g.DrawString(txt, fontAxisLabel, Brushes.Black, rect, format);
        // Returns the right edge of the label box.
        return rect.Right;
    }

    private void DrawYAxis(Graphics g, ReportLayout layout, double yStart, double yScale, Func<double, string> yToStr,
        Font fontAxisLabel, Pen penBlack, Pen penGrid)
    {
        using var format = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
        double labelY = yStart;

        // The first label sits at the bottom edge; the 4 mm box is placed 2 mm higher so the text
        // centres on the line.
        DrawLabelY(g, layout, yToStr(labelY), layout.GraphY + layout.GraphH - 2, fontAxisLabel, format);

        // A label and gridline every 5 mm up from the bottom, each labelled yStart + i × yScale.
        for (int i = 5; i < layout.GraphH; i += 5)
        {
            labelY += 5 * yScale;
            int y = layout.GraphY + layout.GraphH - i;
            DrawLabelY(g, layout, yToStr(labelY), layout.GraphY + layout.GraphH - 2 - i, fontAxisLabel, format);

            g.DrawLine(penGrid, layout.GraphX, y, layout.GraphX + layout.GraphW, y);
            g.DrawLine(penBlack, layout.GraphX, y, layout.GraphX + 1, y);
            g.DrawLine(penBlack, layout.GraphX + layout.GraphW - 1, y, layout.GraphX + layout.GraphW, y);
        }

        // The topmost label goes at the frame top even when GraphH is not a multiple of 5; with
        // GraphH 74, the last tick is at 70 mm and this label at 74 mm.
        labelY = yStart + layout.GraphH * yScale;
        DrawLabelY(g, layout, yToStr(labelY), layout.GraphY - 2, fontAxisLabel, format);
    }

    private void DrawLabelY(Graphics g, ReportLayout layout, string labelY, int graphY, Font fontAxisLabel, StringFormat format)
    {
        // Right-aligned in a 9 mm box ending 1 mm left of the frame.
        var rect = new Rectangle(layout.GraphX - 10, graphY, 9, 4);
        g.DrawString(labelY, fontAxisLabel, Brushes.Black, rect, format);
    }

    private void DrawPageNumber(Graphics g, ReportLayout layout, ReportRenderState state)
    {
        using var font = new Font("Arial", 8, FontStyle.Regular);
        using var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        var rect = new Rectangle(layout.ReportL, layout.ReportT + layout.ReportH + 2, layout.ReportW, 4);
        g.DrawString(STR_PAGE + " " + state.CurrentPage, font, Brushes.Black, rect, format);
        // This increment numbers the following page; PrintPage undoes it after the final page.
        state.CurrentPage++;
    }

    private void DrawFVPicture(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options,
        PointF ovalityOverPoint, float x, float y, float w, float h, Font fontLabel, Pen penDashLine)
    {
        // Fetches the front-view image for the distance in X. A null result skips the picture, its
        // caption and its arrow.
        using var coloredDot = _frontScanProvider.GetFrontView(ovalityOverPoint.X);
        if (coloredDot == null) return;

        // Fits the image into w × h. Both are narrowed to the drawn size, so the caption and arrow
        // start at the image's actual bottom.
        CalculatePictureSizeWithAspect(coloredDot, ref w, ref h, options.VideoAspect);
        var imgRect = new RectangleF(x, y, w, h);
        g.DrawImage(coloredDot, imgRect);

        string unitLabel = options.UnitMM ? "m" : "ft";
        float distVal = options.UnitMM ? ovalityOverPoint.X / 1000.0f : (float)MmToFt(ovalityOverPoint.X);
        string labelText = "Distance: " + distVal.ToString("0.00") + " " + unitLabel + ", Ovality: " + ovalityOverPoint.Y + "%";

        using var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near };
        var labelRect = new RectangleF(x, y + h + 5, w, 20);
        g.DrawString(labelText, fontLabel, Brushes.Black, labelRect, format);

        // A dashed arrow from the image's lower-left corner to the point on the ovality graph,
        // using the same distance and ovality mappings as the data line.
        g.DrawLine(penDashLine, x, y + h, (ovalityOverPoint.X - options.ScanData[0].DistMM) / state.ScaleDistMM + layout.GraphX, layout.GraphY + layout.GraphH - ovalityOverPoint.Y / state.OvalityScale);
    }

    private static float GetScale(float actualLength, float graphLength)
    {
        // Rounded up to a whole number, so span / scale never exceeds the graph width; 5000 mm
        // over 170 mm gives 30.
        return (float)Math.Ceiling(graphLength / actualLength);
    }

    private static float MmToInch(float mm)
    {
        // 25.4 mm per inch.
        return mm / 25.4f;
    }

    private static double MmToFt(double mm)
    {
        // 304.8 mm per foot.
        return mm / 304.8;
    }

    private static void CalculatePictureSizeWithAspect(Bitmap bitmap, ref float printW, ref float printH, float videoAspect)
    {
        // The larger ratio is the binding dimension, so the image fits inside the box with its
        // proportions kept; a 640 × 480 bitmap in an 80 × 60 box gives scale 8 and 80 × 60.
        float widthScale = bitmap.Width / printW;
        float heightScale = bitmap.Height / printH;
        float scale = widthScale > heightScale ? widthScale : heightScale;

        // Aspect values outside 0.8–1.3 are replaced by a fixed default.
        if (videoAspect < 0.8f || videoAspect > 1.3f)
        {
            videoAspect = 1.095933f;
        }

        printW = bitmap.Width / scale;
        // The height is divided by the aspect: 60 mm with an aspect of 1.2 becomes 50 mm.
        printH = bitmap.Height / scale * (1.0f / videoAspect);
    }

    private static void DrawStringAndShrinkToFit(Graphics g, string text, Font font, Brush brush, RectangleF rect, StringFormat format)
    {
        // Null or empty text draws nothing.
        if (string.IsNullOrEmpty(text)) return;

        // Measuring with the rectangle's width lets the text wrap, so the height check also covers
        // wrapped lines.
        var size = g.MeasureString(text, font, (int)rect.Width, format);
        if (size.Width <= rect.Width && size.Height <= rect.Height)
        {
            g.DrawString(text, font, brush, rect, format);
        }
        else
        {
            // The font shrinks by the tighter of the two ratios, but not below 1 pt. Text measured
            // at 25 × 3 mm in a 20 × 3.5 mm cell gives 0.8, so 6 pt becomes 4.8 pt.
            float factor = Math.Min(rect.Width / size.Width, rect.Height / size.Height);
            using var smallFont = new Font(font.FontFamily, Math.Max(font.Size * factor, 1f), font.Style);
            g.DrawString(text, smallFont, brush, rect, format);
        }
    }

    private static Bitmap? LoadImage(string filePath, ILogger? logger = null)
    {
        if (!File.Exists(filePath))
        {
            logger?.LogWarning("Image file not found: {FilePath}.", filePath);
            return null;
        }

        try
        {
            // The bytes are read first, so the Bitmap is built from memory rather than from an
            // open file handle.
            return new Bitmap(new MemoryStream(File.ReadAllBytes(filePath)));
        }
        catch (Exception gdiEx)
        {
            // A GDI+ failure is logged and the SkiaSharp decoder is tried next. Any failure there
            // returns null, so callers only need a null check.
            logger?.LogWarning(gdiEx, "GDI+ failed to load image: {FilePath}. Falling back to SkiaSharp.", filePath);
        }

        // Fallback to SkiaSharp to decode formats unsupported by GDI+
        try
        {
            using var skBitmap = SkiaSharp.SKBitmap.Decode(filePath);
            if (skBitmap == null)
            {
                logger?.LogWarning("SkiaSharp returned null for image: {FilePath}.", filePath);
                return null;
            }

            // A new 32-bit premultiplied-ARGB bitmap receives the decoded pixels row by row.
            var bitmap = new Bitmap(skBitmap.Width, skBitmap.Height, PixelFormat.Format32bppPArgb);
            BitmapData? bitmapData = null;
            try
            {
                bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                IntPtr skPixels = skBitmap.GetPixels();
                // Each row is addressed with its own buffer's pitch, and only as many bytes as
                // both rows hold are copied.
                int rowLength = Math.Min(skBitmap.RowBytes, bitmapData.Stride);
                byte[] buffer = new byte[rowLength];

                for (int y = 0; y < skBitmap.Height; y++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(IntPtr.Add(skPixels, y * skBitmap.RowBytes), buffer, 0, rowLength);
                    System.Runtime.InteropServices.Marshal.Copy(buffer, 0, IntPtr.Add(bitmapData.Scan0, y * bitmapData.Stride), rowLength);
                }

                return bitmap;
            }
            finally
            {
                // The finally block runs before the bitmap reaches the caller, so it is always
                // returned unlocked.
                if (bitmapData != null)
                {
                    bitmap.UnlockBits(bitmapData);
                }
            }
        }
        catch (Exception ex)
        {
            logger?.LogWarning(ex, "SkiaSharp also failed to load image: {FilePath}.", filePath);
            return null;
        }
    }

    private void DrawSSPicture(Graphics g, ReportLayout layout, ReportRenderState state, IReportOptions options, int ssPicIndex)
    {
        // Returns without drawing when there is no provider or the index is past the end of the
        // list.
        if (_sideScanProvider == null || ssPicIndex >= _sideScanProvider.SideScanImages.Count) return;

        SideScanInfo ssInfo = _sideScanProvider.SideScanImages[ssPicIndex];

        using var fontAxisLabel = new Font("Arial", 5, FontStyle.Regular);
        using var penBlack = new Pen(Color.Black, 0.2f);
        using var penDashLine = new Pen(Color.Black, 0.4f)
        {
            DashStyle = DashStyle.Dash,
            EndCap = LineCap.ArrowAnchor
        };

        // Set before loading, so it still records the current page when the image file cannot be
        // loaded.
        state.TotalPageNumber = state.CurrentPage;
        using var ssPic = LoadImage(ssInfo.FilePath, _logger);
        if (ssPic == null) return;

        // When a palette bitmap is present, it recolours the image and is also drawn as the colour
        // scale.
        if (_sideScanProvider.PaletteBitmap != null)
        {
            ApplyPaletteFromGradientImage(ssPic, _sideScanProvider.PaletteBitmap);
        }

        // The image is drawn first because the guidelines, clock labels, scale bar and legends are
        // all placed relative to its returned rectangle.
        var picRect = DrawSideScanImage(g, layout, ssPic);
        DrawSideScanGuidelines(g, layout, state, options, ssInfo, picRect, penDashLine);
        DrawClockLabels(g, fontAxisLabel, penBlack, picRect, options.StartClockH);
        DrawColorScaleBar(g, layout, penBlack, _sideScanProvider.PaletteBitmap, picRect);
        DrawRadiusLegend(g, layout, fontAxisLabel, penBlack, options, picRect);
        DrawRadiusMapLabel(g, fontAxisLabel, picRect);
    }

    private static RectangleF DrawSideScanImage(Graphics g, ReportLayout layout, Bitmap ssPic)
    {
        // picDiam is width / height. A 60 mm base is stretched by that ratio and capped at 215 mm.
        // The rectangle uses picH as its width and picW as its height, so a 2000 × 500 image gives
        // 240 mm, capped to 215 mm wide and 53.75 mm high.
        float picDiam = (float)ssPic.Width / ssPic.Height;
        float picX = layout.GraphX;
        float picY = layout.ReportT + layout.TitleCellH + 2 * layout.HeaderCellH + 5;
        float picW = 60;
        float picH = picW * picDiam;
        if (picH > 215)
        {
            picH = 215;
            picW = picH / picDiam;
        }

        var picRect = new RectangleF(picX, picY, picH, picW);
        g.DrawImage(ssPic, picRect);
        return picRect;
    }

    private static void DrawSideScanGuidelines(Graphics g, ReportLayout layout, ReportRenderState state,
        IReportOptions options, SideScanInfo ssInfo, RectangleF picRect, Pen penDashLine)
    {
        float startMM = options.ScanData[0].DistMM;
        // The distances of the image's first and last samples are mapped onto the graph with the
        // same formula as the data line.
        float pLimitStartX = (ssInfo.MinDistMM - startMM) / state.ScaleDistMM + layout.GraphX;
        float pLimitEndX = (ssInfo.MaxDistMM - startMM) / state.ScaleDistMM + layout.GraphX;

        // Dashed arrows link the image's bottom corners to those positions at the graph top;
        // vertical lines then mark the covered range across the graph.
        g.DrawLine(penDashLine, picRect.Left, picRect.Bottom, pLimitStartX, layout.GraphY);
        g.DrawLine(penDashLine, pLimitStartX, layout.GraphY, pLimitStartX, layout.GraphY + layout.GraphH);
        g.DrawLine(penDashLine, picRect.Right, picRect.Bottom, pLimitEndX, layout.GraphY);
        g.DrawLine(penDashLine, pLimitEndX, layout.GraphY, pLimitEndX, layout.GraphY + layout.GraphH);
    }

    private static void DrawClockLabels(Graphics g, Font fontAxisLabel, Pen penBlack, RectangleF picRect, float startClockH)
    {
        using var format = new StringFormat { LineAlignment = StringAlignment.Center };
        // The image height is split into 12 hour steps, giving 13 ticks from top to bottom on both
        // sides.
        float hourStep = picRect.Height / 12f;
        for (int x = 0; x <= 12; x++)
        {
            float y = picRect.Top + x * hourStep;
            g.DrawLine(penBlack, picRect.Left, y, picRect.Left + 1, y);
            g.DrawLine(penBlack, picRect.Right - 1, y, picRect.Right, y);

            // Clock positions count down from the start hour and wrap below 1 back to 12: a start
            // of 3 gives 3, 2, 1, 12, 11, … 4, 3. A fractional start hour is truncated.
            int dispVal = (int)startClockH - x;
            if (dispVal <= 0) dispVal += 12;

            format.Alignment = StringAlignment.Far;
            g.DrawString(dispVal.ToString(), fontAxisLabel, Brushes.Black, new RectangleF(picRect.Left - 10, y - 2.5f, 9, 4), format);
            format.Alignment = StringAlignment.Near;
            g.DrawString(dispVal.ToString(), fontAxisLabel, Brushes.Black, new RectangleF(picRect.Right + 1, y - 2.5f, 9, 4), format);
        }
    }

    private static void DrawColorScaleBar(Graphics g, ReportLayout layout, Pen penBlack, Bitmap? paletteBmp, RectangleF picRect)
    {
        if (paletteBmp == null) return;

        int scaleX = layout.GraphX + layout.GraphW - 12;
        // Rotating −90° about the image's bottom edge at scaleX makes the bar run from the image
        // bottom up to its top, 5 mm wide, with the palette's left end at the bottom.
        g.TranslateTransform(scaleX, picRect.Bottom);
        g.RotateTransform(-90);
        var scaleRect = new Rectangle(0, 0, (int)picRect.Height, 5);
        g.DrawImage(paletteBmp, scaleRect);
        g.DrawRectangle(penBlack, scaleRect);
        g.ResetTransform();
    }

    private static void DrawRadiusLegend(Graphics g, ReportLayout layout, Font fontAxisLabel, Pen penBlack,
        IReportOptions options, RectangleF picRect)
    {
        var ssStats = options.ScanStats;
        float minMM = ssStats.MinRadiusMM;
        float maxMM = ssStats.MaxRadiusMM;
        float avgMM = ssStats.AvgRadiusMM;

        // Offsets are fractions relative to the average radius. Scale bounds of 80 and 120 mm
        // around an average of 100 give −0.2 and 0.2, and maxOffsetCmp = 1 / 0.4 = 2.5 maps that
        // span onto the image height.
        float startScaleOffset = (1f - ssStats.MinRadiusScaleMM / avgMM) * -1f;
        float endScaleOffset = ssStats.MaxRadiusScaleMM / avgMM - 1f;
        float maxOffsetCmp = 1f / (endScaleOffset - startScaleOffset);
        
        float legendMinPC = (1f - minMM / avgMM) * -1f;
        float legendMaxPC = maxMM / avgMM - 1f;

        int scaleX = layout.GraphX + layout.GraphW - 12;
        float pcXL = scaleX - 15 - 1f;
        // posY is where 0 % (the average radius) falls. The top of the bar is the end offset, so
        // with a height of 60 it is top + 0.2 × 60 × 2.5 = top + 30.
        float posY = picRect.Top + endScaleOffset * picRect.Height * maxOffsetCmp;
        float refYOff = posY - 2f;
        float absXPos = scaleX + 7 + 0f;
        penBlack.Width = 0.3f;

        // The actual minimum and maximum radii go on the same scale: a 110 mm maximum is +0.1,
        // which is 15 mm above posY.
        float posMax = posY - legendMaxPC * picRect.Height * maxOffsetCmp;
        float posAvg = posY - 0f;
        float posMin = posY - legendMinPC * picRect.Height * maxOffsetCmp;
        // Legend text rows sit at fixed places a quarter of the image height above, at and below
        // posY; leader lines bend from each row to its true position on the scale.
        float yL = picRect.Height * 0.25f;
        float pLMax = posY - yL;
        float pLAvg = posY;
        float pLMin = posY + yL;
        float yLL = posMax;
        float yLA = posAvg;
        float yLS = posMin;

        using var format = new StringFormat { Alignment = StringAlignment.Far };
        void DrawRadiusRow(string title, float valMM, float percent, float yFixed, float yTarget)
        {
            // The "0.0%" format multiplies by 100, so 0.1 prints as 10.0%.
            string s = title + "\n" + FormatLength(valMM, options.UnitMM) + ", " + percent.ToString("0.0%");
            format.Alignment = StringAlignment.Far;
            g.DrawString(s, fontAxisLabel, Brushes.Black, new RectangleF(pcXL - 1f, yFixed - 4f - 1f, 14f, 8f), format);
            g.DrawLines(penBlack, new PointF[]
            {
                new PointF(pcXL, yFixed + 1f),
                new PointF(pcXL + 14f, yFixed + 1f),
                new PointF(scaleX - 0.5f, yTarget),
                new PointF(scaleX + 5f, yTarget)
            });
        }

        DrawRadiusRow(STR_MAX_RADIUS, maxMM, legendMaxPC, pLMax, yLL);
        DrawRadiusRow(STR_AVG_RADIUS, avgMM, 0f, pLAvg, yLA);
        DrawRadiusRow(STR_MIN_RADIUS, minMM, legendMinPC, pLMin, yLS);
        // Width 0 draws the following tick lines one device pixel wide. The pen is shared with
        // DrawSSPicture, so the change stays on it.
        penBlack.Width = 0f;
        format.Alignment = StringAlignment.Near;

        // Both ends round to the nearest whole percent: the cast truncates toward zero, hence +0.5
        // and −0.5. Offsets of 0.2 and −0.2 give 20 and −20, with ticks at 20, 15, … −20.
        int ep = (int)(endScaleOffset * 100f + 0.5f);
        int sp = (int)(startScaleOffset * 100f - 0.5f);
        for (int y = ep; y >= sp; y -= 5)
        {
            float dz = y / 100f * picRect.Height * maxOffsetCmp;
            g.DrawLine(penBlack, scaleX + 0f, posY - dz, scaleX + 6f, posY - dz);
            g.DrawString(y + "%", fontAxisLabel, Brushes.Black, new RectangleF(absXPos, refYOff - dz, 14f, 4f), format);
        }
    }

    private static void DrawRadiusMapLabel(Graphics g, Font fontAxisLabel, RectangleF picRect)
    {
        using var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        // Rotated like the graph axis titles, 6 mm left of the image at its vertical middle.
        g.TranslateTransform(picRect.Left - 6, picRect.Top + picRect.Height / 2f);
        g.RotateTransform(270);
        g.DrawString(STR_RADIUS_MAP, fontAxisLabel, Brushes.Black, 0, 0, format);
        g.ResetTransform();
    }

    private static string FormatLength(float lengthMM, bool unitMM)
    {
        if (unitMM)
        {
            // Metric lengths under 1 m print as centimetres (85 mm gives "8.5cm"); longer ones
            // print as metres (1500 mm gives "1.50m").
            if (Math.Abs(lengthMM) < 1000f)
            {
                float cm = lengthMM / 10f;
                return cm.ToString("0.0") + "cm";
            }
            else
            {
                float m = lengthMM / 1000f;
                return m.ToString("0.00") + "m";
            }
        }
        else
        {
            // Imperial lengths under one foot print as inches (85 mm gives 3.35''); longer ones
            // print as feet.
            float feet = (float)(lengthMM / 304.8);
            if (Math.Abs(feet) < 1f)
            {
                float inch = (float)feet * 12f;
                return inch.ToString("0.00") + "''";
            }
            else
            {
                return feet.ToString("0.00") + "'";
            }
        }
    }

    private static void ApplyPaletteFromGradientImage(Bitmap targetBmp, Bitmap gradientBmp)
    {
        var palette = targetBmp.Palette;
        // Only bitmaps with at least 256 palette entries are recoloured; any other bitmap keeps
        // its colours.
        if (palette.Entries.Length < 256) return;
        for (int i = 0; i < 256; i++)
        {
            // Entry i samples the gradient's middle row at a proportional x. With a 512-pixel-wide
            // gradient, entry 0 maps to x 0, 128 to 256, and 255 to 511.
            int idx = (int)((i / 255f) * (gradientBmp.Width - 1));
            int yCenter = gradientBmp.Height / 2;
            palette.Entries[i] = gradientBmp.GetPixel(idx, yCenter);
        }
        // Assigning the edited palette back is what applies the new entries to the bitmap.
        targetBmp.Palette = palette;
    }
}
