/*
 * Gives read-only Viewer-mode buttons one fixed look. Each overload disables the button, marks it
 * through its Tag, and sets the same orange fill, dark-orange border, near-black text and font on
 * the normal, hovered, pressed and disabled appearances. IsStyled reads that Tag marker back, and
 * returns false when Tag is null or holds any other object or string.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValvaRia.Spirallo2.Views.Common;

/// <summary>
/// Applies the shared disabled-control style used for read-only Viewer mode.
/// </summary>
internal static class ViewerModeStyle
{
    /// <summary>
    /// Stored in Tag by both overloads; any later write to Tag makes IsStyled return false for that
    /// control.
    /// </summary>
    internal const string StyledTag = "ViewerModeStyled";

    private static readonly Color BackColor = Color.FromArgb(255, 205, 120);
    private static readonly Color BorderColor = Color.FromArgb(189, 102, 0);
    private static readonly Color TextColor = Color.FromArgb(32, 32, 32);
    /// <summary>
    /// One Font instance is shared by the appearances of every button styled here.
    /// </summary>
    internal static readonly Font Font = new("Segoe UI", 9F);

    internal static bool IsStyled(Control control)
    {
        return control.Tag is string tag && tag == StyledTag;
    }

    /// <summary>
    /// The tooltip defaults to empty, so calling without one replaces any tooltip the button
    /// already had.
    /// </summary>
    internal static void ApplyDisabledStyle(SimpleButton button, string tooltip = "")
    {
        button.Enabled = false;
        button.ToolTip = tooltip;
        button.Tag = StyledTag;
        button.Appearance.Font = Font;
        button.Appearance.Options.UseFont = true;
        button.Appearance.BackColor = BackColor;
        button.Appearance.ForeColor = TextColor;
        button.Appearance.BorderColor = BorderColor;
        button.Appearance.Options.UseBackColor = true;
        button.Appearance.Options.UseForeColor = true;
        button.Appearance.Options.UseBorderColor = true;
        // Assign copies the normal appearance set just above, so hovering and pressing look the
        // same as the resting button; the Use flags are then set explicitly so the copied colours
        // are applied.
        button.AppearanceHovered.Assign(button.Appearance);
        button.AppearanceHovered.Options.UseBackColor = true;
        button.AppearanceHovered.Options.UseForeColor = true;
        button.AppearanceHovered.Options.UseBorderColor = true;
        button.AppearancePressed.Assign(button.Appearance);
        button.AppearancePressed.Options.UseBackColor = true;
        button.AppearancePressed.Options.UseForeColor = true;
        button.AppearancePressed.Options.UseBorderColor = true;
        // A button with Enabled false draws from AppearanceDisabled, so these values keep the
        // orange look while it is disabled; without them the skin's default disabled colours would
        // show.
        button.AppearanceDisabled.BackColor = BackColor;
        button.AppearanceDisabled.ForeColor = TextColor;
        button.AppearanceDisabled.BorderColor = BorderColor;
        button.AppearanceDisabled.Font = Font;
        button.AppearanceDisabled.Options.UseBackColor = true;
        button.AppearanceDisabled.Options.UseForeColor = true;
        button.AppearanceDisabled.Options.UseBorderColor = true;
        button.AppearanceDisabled.Options.UseFont = true;
    }

    /// <summary>
    /// Same steps as the SimpleButton overload except that no tooltip is set, so an existing
    /// tooltip stays.
    /// </summary>
    internal static void ApplyDisabledStyle(CheckButton button)
    {
        button.Enabled = false;
        button.Tag = StyledTag;
        button.Appearance.Font = Font;
        button.Appearance.Options.UseFont = true;
        button.Appearance.BackColor = BackColor;
        button.Appearance.ForeColor = TextColor;
        button.Appearance.BorderColor = BorderColor;
        button.Appearance.Options.UseBackColor = true;
        button.Appearance.Options.UseForeColor = true;
        button.Appearance.Options.UseBorderColor = true;
        button.AppearanceHovered.Assign(button.Appearance);
        button.AppearanceHovered.Options.UseBackColor = true;
        button.AppearanceHovered.Options.UseForeColor = true;
        button.AppearanceHovered.Options.UseBorderColor = true;
        button.AppearancePressed.Assign(button.Appearance);
        button.AppearancePressed.Options.UseBackColor = true;
        button.AppearancePressed.Options.UseForeColor = true;
        button.AppearancePressed.Options.UseBorderColor = true;
        button.AppearanceDisabled.BackColor = BackColor;
        button.AppearanceDisabled.ForeColor = TextColor;
        button.AppearanceDisabled.BorderColor = BorderColor;
        button.AppearanceDisabled.Font = Font;
        button.AppearanceDisabled.Options.UseBackColor = true;
        button.AppearanceDisabled.Options.UseForeColor = true;
        button.AppearanceDisabled.Options.UseBorderColor = true;
        button.AppearanceDisabled.Options.UseFont = true;
    }
}
