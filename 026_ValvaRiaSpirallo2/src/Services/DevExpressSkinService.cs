/*
 * Applies DevExpress skins by name, where a name may carry a palette after a ' | ' separator, and
 * judges whether a name is dark by matching substrings against a word list. Before the first skin
 * is applied, it looks up the WXI skin and adds two custom SVG palettes under the names Darkness
 * and Light, built from fixed color tables. Registration is attempted once per instance, and its
 * failures are logged rather than thrown. The logger is optional, and every log call tolerates its
 * absence.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Svg;
using Microsoft.Extensions.Logging;

namespace ValvaRia.Spirallo2.Services;

public class DevExpressSkinService : ISkinService
{
    /// <summary>
    /// Separates skin and palette in a combined name such as 'WXI | Darkness'. The spaces are part
    /// of the separator, so 'WXI|Darkness' is treated as a plain skin name.
    /// </summary>
    private const string PaletteSeparator = " | ";

    /// <summary>
    /// Case-insensitive substrings that mark a name as dark. Because 'Darkness' also contains
    /// 'Dark', any name containing 'dark' qualifies.
    /// </summary>
    private static readonly string[] DarkPaletteNames = new[]
    {
        "Dark", "Darkness", "Midnight", "Night"
    };

    /// <summary>
    /// Palette names registered on the WXI skin, so a caller can pass 'WXI | Darkness' or 'WXI |
    /// Light' to ApplySkin to select them.
    /// </summary>
    public const string WxiDarkPaletteName = "Darkness";
    public const string WxiLightPaletteName = "Light";
    private const string WxiSkinName = "WXI";

    private readonly ILogger<DevExpressSkinService> _logger;
    /// <summary>
    /// Set on the first EnsureCustomPalettes call before any work is done, so registration is never
    /// retried, even if WXI was missing or an Add threw.
    /// </summary>
    private bool _customPaletteRegistered;
    /// <summary>
    /// Hold the palette objects added to the WXI skin's custom palette table.
    /// </summary>
    private SvgPalette _wxiDarkPalette;
    private SvgPalette _wxiLightPalette;

    public DevExpressSkinService(ILogger<DevExpressSkinService> logger = null)
    {
        _logger = logger;
    }

    public void ApplySkin(string skinName)
    {
        // Registration runs before SetSkinStyle so the custom WXI palette names already exist when
        // one of them is applied. skinName must be non-null, since Contains is called on it.
        EnsureCustomPalettes();

        if (skinName.Contains(PaletteSeparator))
        {
            // Splitting into at most two parts keeps any later separator inside the palette name:
            // 'A | B | C' gives skin 'A' and palette 'B | C'.
            var parts = skinName.Split(PaletteSeparator, 2, StringSplitOptions.None);
            UserLookAndFeel.Default.SetSkinStyle(parts[0], parts[1]);
            _logger?.LogInformation("Applied skin: {Skin} with palette: {Palette}", parts[0], parts[1]);
        }
        else
        {
            UserLookAndFeel.Default.SetSkinStyle(skinName);
            _logger?.LogInformation("Applied skin: {Skin}", skinName);
        }
    }

    public bool IsDarkSkin(string skinName)
    {
        if (string.IsNullOrEmpty(skinName))
            return false;

        // When a palette is given, only the palette is tested and the skin name is ignored: 'Dark
        // | Light' is not dark, while 'WXI | Darkness' is.
        if (skinName.Contains(PaletteSeparator))
        {
            var paletteName = skinName.Split(PaletteSeparator, 2, StringSplitOptions.None)[1];
            return DarkPaletteNames.Any(d => paletteName.Contains(d, StringComparison.OrdinalIgnoreCase));
        }

        // Without a separator the whole name is tested, so 'Midnight Blue' is dark and 'WXI' is
        // not.
        return DarkPaletteNames.Any(d => skinName.Contains(d, StringComparison.OrdinalIgnoreCase));
    }

    private void EnsureCustomPalettes()
    {
        if (_customPaletteRegistered)
            return;
        _customPaletteRegistered = true;

        try
        {
            SkinContainer wxiContainer = null;
            // Takes the first container whose SkinName equals 'WXI' exactly, case-sensitive. If
            // there is none, or it has no common skin, nothing is registered and later calls still
            // return early.
            foreach (SkinContainer container in SkinManager.Default.Skins)
            {
                if (container.SkinName == WxiSkinName)
                {
                    wxiContainer = container;
                    break;
                }
            }

            if (wxiContainer == null)
                return;

            Skin commonSkin = wxiContainer.CommonSkin;
            if (commonSkin == null)
                return;

            // Dark is added before light, so if the second Add throws, the dark palette stays
            // registered and the warning is logged.
            _wxiDarkPalette = BuildDarkPalette();
            var darkKey = new SvgPaletteKey(0, WxiDarkPaletteName);
            commonSkin.CustomSvgPalettes.Add(darkKey, _wxiDarkPalette);

            _wxiLightPalette = BuildLightPalette();
            var lightKey = new SvgPaletteKey(0, WxiLightPaletteName);
            commonSkin.CustomSvgPalettes.Add(lightKey, _wxiLightPalette);

            _logger?.LogInformation("Registered custom WXI Dark and Light palettes");
        }
        catch (Exception ex)
        {
            // Any exception from the lookup or an Add is swallowed here, so ApplySkin still goes
            // on to set the requested style.
            _logger?.LogWarning(ex, "Failed to register custom WXI Dark palette");
        }
    }

    /// <summary>
    /// Fixed dark table. Background levels grow lighter from 200 at (30,30,30) to -200 at
    /// (62,62,66), and foreground levels dim from 100 to 25. The 'Black' and 'White' entries are
    /// inverted relative to their names: Black is (200,200,200) and White is (30,30,30).
    /// </summary>
    private static SvgPalette BuildDarkPalette()
    {
        var palette = new SvgPalette();

        palette.Colors.Add(new SvgColor("Background 200", Color.FromArgb(30, 30, 30)));
        palette.Colors.Add(new SvgColor("Background 100", Color.FromArgb(37, 37, 38)));
        palette.Colors.Add(new SvgColor("Background 0", Color.FromArgb(45, 45, 48)));
        palette.Colors.Add(new SvgColor("Background -100", Color.FromArgb(51, 51, 55)));
        palette.Colors.Add(new SvgColor("Background -200", Color.FromArgb(62, 62, 66)));

        palette.Colors.Add(new SvgColor("Foreground 100", Color.FromArgb(241, 241, 241)));
        palette.Colors.Add(new SvgColor("Foreground 50", Color.FromArgb(160, 160, 160)));
        palette.Colors.Add(new SvgColor("Foreground 25", Color.FromArgb(110, 110, 110)));

        palette.Colors.Add(new SvgColor("Edit Background 0", Color.FromArgb(37, 37, 38)));
        palette.Colors.Add(new SvgColor("Edit Background -50", Color.FromArgb(45, 45, 48)));
        palette.Colors.Add(new SvgColor("Edit Background -100", Color.FromArgb(27, 48, 66)));
        palette.Colors.Add(new SvgColor("Edit Background -200", Color.FromArgb(22, 56, 82)));
        palette.Colors.Add(new SvgColor("Edit Background -300", Color.FromArgb(62, 62, 66)));

        palette.Colors.Add(new SvgColor("Edit Foreground 100", Color.FromArgb(241, 241, 241)));
        palette.Colors.Add(new SvgColor("Edit Foreground 50", Color.FromArgb(170, 170, 170)));
        palette.Colors.Add(new SvgColor("Edit Foreground 25", Color.FromArgb(110, 110, 110)));

        palette.Colors.Add(new SvgColor("Line 100", Color.FromArgb(100, 100, 100)));
        palette.Colors.Add(new SvgColor("Line 50", Color.FromArgb(70, 70, 70)));
        palette.Colors.Add(new SvgColor("Line 25", Color.FromArgb(55, 55, 55)));

        // Accent entries. The secondary set repeats the primary background values for 0, -100 and
        // -200 and the same two foregrounds.
        palette.Colors.Add(new SvgColor("Primary Background 100", Color.FromArgb(70, 130, 200)));
        palette.Colors.Add(new SvgColor("Primary Background 0", Color.FromArgb(0, 122, 204)));
        palette.Colors.Add(new SvgColor("Primary Background -100", Color.FromArgb(0, 102, 180)));
        palette.Colors.Add(new SvgColor("Primary Background -200", Color.FromArgb(0, 90, 158)));
        palette.Colors.Add(new SvgColor("Primary Foreground 100", Color.White));
        palette.Colors.Add(new SvgColor("Primary Foreground 25", Color.FromArgb(130, 175, 225)));

        palette.Colors.Add(new SvgColor("Secondary Background 0", Color.FromArgb(0, 122, 204)));
        palette.Colors.Add(new SvgColor("Secondary Background -100", Color.FromArgb(0, 102, 180)));
        palette.Colors.Add(new SvgColor("Secondary Background -200", Color.FromArgb(0, 90, 158)));
        palette.Colors.Add(new SvgColor("Secondary Foreground 100", Color.White));
        palette.Colors.Add(new SvgColor("Secondary Foreground 25", Color.FromArgb(130, 175, 225)));

        // Named base colors. Only Blue has the same value as in the light table.
        palette.Colors.Add(new SvgColor("Red", Color.FromArgb(231, 72, 86)));
        palette.Colors.Add(new SvgColor("Green", Color.FromArgb(1, 133, 116)));
        palette.Colors.Add(new SvgColor("Blue", Color.FromArgb(0, 120, 212)));
        palette.Colors.Add(new SvgColor("Yellow", Color.FromArgb(255, 140, 0)));
        palette.Colors.Add(new SvgColor("Purple", Color.FromArgb(155, 45, 239)));
        palette.Colors.Add(new SvgColor("Black", Color.FromArgb(200, 200, 200)));
        palette.Colors.Add(new SvgColor("Gray", Color.FromArgb(110, 110, 110)));
        palette.Colors.Add(new SvgColor("White", Color.FromArgb(30, 30, 30)));

        return palette;
    }

    /// <summary>
    /// Light counterpart with the same entry names in the same order, so either palette supplies
    /// every name the other does. Background levels darken from 200 at white to -200 at
    /// (225,225,225), and Black and White keep their literal meaning.
    /// </summary>
    private static SvgPalette BuildLightPalette()
    {
        var palette = new SvgPalette();

        palette.Colors.Add(new SvgColor("Background 200", Color.FromArgb(255, 255, 255)));
        palette.Colors.Add(new SvgColor("Background 100", Color.FromArgb(249, 249, 249)));
        palette.Colors.Add(new SvgColor("Background 0", Color.FromArgb(243, 243, 243)));
        palette.Colors.Add(new SvgColor("Background -100", Color.FromArgb(237, 237, 237)));
        palette.Colors.Add(new SvgColor("Background -200", Color.FromArgb(225, 225, 225)));

        palette.Colors.Add(new SvgColor("Foreground 100", Color.FromArgb(38, 38, 38)));
        palette.Colors.Add(new SvgColor("Foreground 50", Color.FromArgb(110, 110, 110)));
        palette.Colors.Add(new SvgColor("Foreground 25", Color.FromArgb(160, 160, 160)));

        palette.Colors.Add(new SvgColor("Edit Background 0", Color.FromArgb(255, 255, 255)));
        palette.Colors.Add(new SvgColor("Edit Background -50", Color.FromArgb(249, 249, 249)));
        palette.Colors.Add(new SvgColor("Edit Background -100", Color.FromArgb(220, 235, 252)));
        palette.Colors.Add(new SvgColor("Edit Background -200", Color.FromArgb(198, 222, 247)));
        palette.Colors.Add(new SvgColor("Edit Background -300", Color.FromArgb(225, 225, 225)));

        palette.Colors.Add(new SvgColor("Edit Foreground 100", Color.FromArgb(38, 38, 38)));
        palette.Colors.Add(new SvgColor("Edit Foreground 50", Color.FromArgb(100, 100, 100)));
        palette.Colors.Add(new SvgColor("Edit Foreground 25", Color.FromArgb(160, 160, 160)));

        palette.Colors.Add(new SvgColor("Line 100", Color.FromArgb(180, 180, 180)));
        palette.Colors.Add(new SvgColor("Line 50", Color.FromArgb(210, 210, 210)));
        palette.Colors.Add(new SvgColor("Line 25", Color.FromArgb(230, 230, 230)));

        // Primary and secondary accents match the dark table, except Primary Background 100, which
        // is brighter here.
        palette.Colors.Add(new SvgColor("Primary Background 100", Color.FromArgb(70, 150, 230)));
        palette.Colors.Add(new SvgColor("Primary Background 0", Color.FromArgb(0, 122, 204)));
        palette.Colors.Add(new SvgColor("Primary Background -100", Color.FromArgb(0, 102, 180)));
        palette.Colors.Add(new SvgColor("Primary Background -200", Color.FromArgb(0, 90, 158)));
        palette.Colors.Add(new SvgColor("Primary Foreground 100", Color.White));
        palette.Colors.Add(new SvgColor("Primary Foreground 25", Color.FromArgb(130, 175, 225)));

        palette.Colors.Add(new SvgColor("Secondary Background 0", Color.FromArgb(0, 122, 204)));
        palette.Colors.Add(new SvgColor("Secondary Background -100", Color.FromArgb(0, 102, 180)));
        palette.Colors.Add(new SvgColor("Secondary Background -200", Color.FromArgb(0, 90, 158)));
        palette.Colors.Add(new SvgColor("Secondary Foreground 100", Color.White));
        palette.Colors.Add(new SvgColor("Secondary Foreground 25", Color.FromArgb(130, 175, 225)));

        palette.Colors.Add(new SvgColor("Red", Color.FromArgb(211, 47, 47)));
        palette.Colors.Add(new SvgColor("Green", Color.FromArgb(46, 125, 50)));
        palette.Colors.Add(new SvgColor("Blue", Color.FromArgb(0, 120, 212)));
        palette.Colors.Add(new SvgColor("Yellow", Color.FromArgb(245, 124, 0)));
        palette.Colors.Add(new SvgColor("Purple", Color.FromArgb(142, 36, 170)));
        palette.Colors.Add(new SvgColor("Black", Color.FromArgb(38, 38, 38)));
        palette.Colors.Add(new SvgColor("Gray", Color.FromArgb(158, 158, 158)));
        palette.Colors.Add(new SvgColor("White", Color.FromArgb(255, 255, 255)));

        return palette;
    }
}
