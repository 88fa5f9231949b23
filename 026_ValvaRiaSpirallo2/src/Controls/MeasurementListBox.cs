/*
 * Draws each Measurement item as a rounded card with its date, duration, a mode badge and a
 * coloured status badge, and shows folder and delete buttons on the card under the mouse. Mouse
 * movement tracks the hovered row and clears the stored button rectangles; the next OnDrawItem
 * pass records them again, so clicks are tested against what was last painted. OnMouseDown
 * swallows presses on a button so the row is not selected, and OnMouseClick then raises
 * DeleteRequested or OpenFolderRequested for the hovered measurement. Delete is withheld for
 * recording or processing measurements and while AllowDeleteAction is false. Status labels come
 * from a dictionary that InitializeTranslations can replace.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using ValvaRia.Interfaces;
using DevExpress.XtraEditors;
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Controls;

internal sealed class MeasurementListBox : ListBoxControl
{
    /// <summary>
    /// Scope key passed to translation.Txt for every status label.
    /// </summary>
    private const string CLASS_NAME = "ValvaRia.Spirallo2.Controls.MeasurementListBox";
    /// <summary>
    /// Side length of the square hover buttons. With the mode badge starting at x=200, delete sits
    /// at 200-20-6=174 and folder at 200-20-6-20-4=150.
    /// </summary>
    private const int ButtonSize = 20;
    private const int ButtonMargin = 6;
    private const int ButtonGap = 4;

    /// <summary>
    /// Shared by all instances; IdFont is used for the date on the first line.
    /// </summary>
    private static readonly Font IdFont = new("Segoe UI", 10f, FontStyle.Bold);
    private static readonly Font BadgeFont = new("Segoe UI", 8f, FontStyle.Bold);
    private static readonly Font DateFont = new("Segoe UI", 9f);
    private static readonly Font DetailFont = new("Segoe UI", 8f);
    /// <summary>
    /// Laser mode gets the dark badge; every other mode gets the blue one.
    /// </summary>
    private static readonly SolidBrush LaserModeBrush = new(Color.FromArgb(50, 50, 55));
    private static readonly SolidBrush ToFModeBrush = new(Color.FromArgb(70, 130, 180));

    /// <summary>
    /// -1 means no row is hovered.
    /// </summary>
    private int _hoveredIndex = -1;
    /// <summary>
    /// Set while the hovered row is painted and reset to Rectangle.Empty when the hover changes.
    /// Empty contains no point, so a button cannot be hit before it has been drawn.
    /// </summary>
    private Rectangle _deleteButtonRect;
    private Rectangle _folderButtonRect;
    private bool _allowDeleteAction = true;
    /// <summary>
    /// English defaults that stay in use until InitializeTranslations supplies translated texts.
    /// </summary>
    private Dictionary<MeasurementStatus, string> _measurementStatusTexts = new()
    {
        [MeasurementStatus.Pending] = "Pending",
        [MeasurementStatus.ReadyForProcessing] = "Ready for Processing",
        [MeasurementStatus.Processing] = "Processing",
        [MeasurementStatus.Completed] = "Completed",
        [MeasurementStatus.Failed] = "Failed",
        [MeasurementStatus.Recording] = "Recording"
    };

    public event EventHandler<MeasurementDeleteRequestedEventArgs>? DeleteRequested;
    public event EventHandler<MeasurementOpenFolderRequestedEventArgs>? OpenFolderRequested;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    internal bool SuppressSelectionChange { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    internal bool AllowDeleteAction
    {
        get => _allowDeleteAction;
        set
        {
            // Skips the repaint when the value does not change.
            if (_allowDeleteAction == value)
            {
                return;
            }

            _allowDeleteAction = value;
            // Drops the old delete hit area so a hidden button cannot still be clicked before the
            // next paint.
            _deleteButtonRect = Rectangle.Empty;
            Invalidate();
        }
    }

    public MeasurementListBox()
    {
        // Subscribing here routes every item paint through OnDrawItem.
        DrawItem += OnDrawItem;
    }

    public void InitializeTranslations(ITranslation translation)
    {
        // A null translation keeps the current labels.
        if (translation is null)
        {
            return;
        }

        // Builds a new dictionary. Each status is looked up under CLASS_NAME with its own key and
        // an English default.
        _measurementStatusTexts = new()
        {
            [MeasurementStatus.Pending] = translation.Txt(CLASS_NAME, "TxtPending", "Pending"),
            [MeasurementStatus.ReadyForProcessing] = translation.Txt(CLASS_NAME, "TxtReadyForProcessing", "Ready for Processing"),
            [MeasurementStatus.Processing] = translation.Txt(CLASS_NAME, "TxtProcessing", "Processing"),
            [MeasurementStatus.Completed] = translation.Txt(CLASS_NAME, "TxtCompleted", "Completed"),
            [MeasurementStatus.Failed] = translation.Txt(CLASS_NAME, "TxtFailed", "Failed"),
            [MeasurementStatus.Recording] = translation.Txt(CLASS_NAME, "TxtRecording", "Recording"),
        };
    }

    internal string GetStatusDisplayText(MeasurementStatus status)
    {
        // A status with no entry falls back to its enum name.
        return _measurementStatusTexts.TryGetValue(status, out var displayText)
            ? displayText
            : status.ToString();
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        var index = IndexFromPoint(e.Location);
        // Repaints only when the hovered row changes, not on every move within the same row.
        if (index != _hoveredIndex)
        {
            _hoveredIndex = index;
            // Both rectangles belong to the previous row, so they are cleared until the new row is
            // drawn.
            _deleteButtonRect = Rectangle.Empty;
            _folderButtonRect = Rectangle.Empty;
            Invalidate();
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        // Leaving the control hides the buttons and clears their hit areas.
        if (_hoveredIndex != -1)
        {
            _hoveredIndex = -1;
            _deleteButtonRect = Rectangle.Empty;
            _folderButtonRect = Rectangle.Empty;
            Invalidate();
        }
    }

    protected override void OnParentChanged(EventArgs e)
    {
        base.OnParentChanged(e);
        if (Parent is not null)
        {
            // Copying the parent colour matters because OnDrawItem fills the gaps between cards
            // with BackColor and uses it to detect a dark theme.
            BackColor = Parent.BackColor;
        }
    }

    protected override void OnParentBackColorChanged(EventArgs e)
    {
        base.OnParentBackColorChanged(e);
        if (Parent is not null)
        {
            BackColor = Parent.BackColor;
        }
    }

    /// <summary>
    /// Pending and any unlisted status are drawn grey.
    /// </summary>
    internal static Color GetStatusColor(MeasurementStatus status) => status switch
    {
        MeasurementStatus.Recording => Color.FromArgb(255, 152, 0),
        MeasurementStatus.ReadyForProcessing => Color.FromArgb(156, 39, 176),
        MeasurementStatus.Processing => Color.FromArgb(70, 130, 180),
        MeasurementStatus.Completed => Color.FromArgb(46, 139, 87),
        MeasurementStatus.Failed => Color.FromArgb(178, 34, 34),
        _ => Color.FromArgb(128, 128, 128),
    };

    protected override void OnMouseDown(MouseEventArgs e)
    {
        // A press on a drawn button sets the flag and skips base handling, so the list selection
        // does not move to that row.
        if (_hoveredIndex >= 0 && (_deleteButtonRect.Contains(e.Location) || _folderButtonRect.Contains(e.Location)))
        {
            _suppressNextMouseDown = true;
            return;
        }

        _suppressNextMouseDown = false;
        base.OnMouseDown(e);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        // The click that follows a swallowed press is handled here and never reaches
        // base.OnMouseClick.
        if (_suppressNextMouseDown)
        {
            _suppressNextMouseDown = false;

            // Ends quietly if no row is hovered or GetItem finds no Measurement.
            if (_hoveredIndex < 0 || GetItem(_hoveredIndex) is not { } measurementForAction)
            {
                return;
            }

            if (_deleteButtonRect.Contains(e.Location))
            {
                if (!_allowDeleteAction)
                {
                    return;
                }

                // Same status rule that decides whether the delete button is drawn.
                if (measurementForAction.Status != MeasurementStatus.Recording &&
                    measurementForAction.Status != MeasurementStatus.Processing)
                {
                    DeleteRequested?.Invoke(this, new MeasurementDeleteRequestedEventArgs(measurementForAction));
                }

                return;
            }
            if (_folderButtonRect.Contains(e.Location))
            {
                OpenFolderRequested?.Invoke(this, new MeasurementOpenFolderRequestedEventArgs(measurementForAction));
            }

            return;
        }

        base.OnMouseClick(e);
    }

    /// <summary>
    /// Set by OnMouseDown and consumed by the next OnMouseClick.
    /// </summary>
    private bool _suppressNextMouseDown;

    private Measurement? GetItem(int index)
    {
        if (index < 0)
        {
            return null;
        }

        // Reads DataSource directly. It yields null when DataSource is not an IList, the index is
        // past its end, or the entry is not a Measurement.
        return DataSource is System.Collections.IList list && index < list.Count
            ? list[index] as Measurement
            : null;
    }

    private void OnDrawItem(object sender, ListBoxDrawItemEventArgs e)
    {
        // Non-Measurement items are left to default drawing.
        if (e.Item is not Measurement m)
        {
            return;
        }

        // Marks the item as painted here so the default item drawing is skipped.
        e.Handled = true;
        var g = e.Cache.Graphics;
        var bounds = e.Bounds;
        var isSelected = SelectedIndex == e.Index;
        var backgroundColor = BackColor;
        var textColor = e.Appearance.ForeColor;
        // A transparent or all-zero colour would make the cards invisible, so system window
        // colours are used instead.
        if (backgroundColor.A == 0 || backgroundColor.ToArgb() == 0)
        {
            backgroundColor = SystemColors.Window;
        }
        if (textColor.A == 0 || textColor.ToArgb() == 0)
        {
            textColor = SystemColors.WindowText;
        }
        // Brightness below 0.5 counts as dark. The card is then lightened by 10% and the border by
        // 30% from the background; light themes use fixed white and grey.
        var isDarkTheme = backgroundColor.GetBrightness() < 0.5f;
        var cardColor = isDarkTheme ? ControlPaint.Light(backgroundColor, 0.1f) : Color.White;
        var borderColor = isDarkTheme ? ControlPaint.Light(backgroundColor, 0.3f) : Color.FromArgb(220, 220, 225);
        g.FillRectangle(e.Cache.GetSolidBrush(backgroundColor), bounds);

        // Insets the card 4 px on every side so neighbouring cards show a gap.
        var cardBounds = new Rectangle(bounds.X + 4, bounds.Y + 4, bounds.Width - 8, bounds.Height - 8);

        using var cardPath = CreateRoundedRectangle(cardBounds, 8);
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        g.FillPath(e.Cache.GetSolidBrush(cardColor), cardPath);

        if (isSelected)
        {
            // Clipping to the rounded path keeps the 4 px selection strip inside the card's
            // rounded corners.
            g.SetClip(cardPath);
            g.FillRectangle(e.Cache.GetSolidBrush(e.Appearance.GetForeColor()), cardBounds.X, cardBounds.Y, 4, cardBounds.Height);
            g.ResetClip();
        }

        g.DrawPath(e.Cache.GetPen(borderColor, 1), cardPath);

        // Moves text right by the strip width when selected. For example, a card at x=4 puts text
        // at x=14, or x=18 when selected.
        var leftX = cardBounds.X + 10 + (isSelected ? 4 : 0);
        var topY = cardBounds.Y + 10;

        g.DrawString(m.Date.ToString("g"), IdFont, e.Cache.GetSolidBrush(textColor), leftX, topY);

        var modeText = m.ModeText;
        var modeSize = g.MeasureString(modeText, BadgeFont);
        var modeBadgeWidth = (int)modeSize.Width + 12;
        var modeBadgeHeight = (int)modeSize.Height + 4;
        // Right-aligns the mode badge 10 px inside the card; the hover buttons are placed relative
        // to modeBadgeX.
        var modeBadgeX = cardBounds.Right - 10 - modeBadgeWidth;
        var modeBadgeY = topY;
        var modeBadgeRect = new Rectangle(modeBadgeX, modeBadgeY, modeBadgeWidth, modeBadgeHeight);
        var modeBadgeBrush = m.Mode == MeasurementMode.Laser ? LaserModeBrush : ToFModeBrush;

        using (var modePath = CreateRoundedRectangle(modeBadgeRect, 4))
        {
            g.FillPath(modeBadgeBrush, modePath);
            g.DrawString(modeText, BadgeFont, Brushes.White, modeBadgeX + 6, modeBadgeY + 2);
        }

        // Shows delete only on the hovered row, while deletion is allowed and the measurement is
        // neither recording nor processing. OnMouseClick checks the same conditions again.
        if (e.Index == _hoveredIndex && _allowDeleteAction &&
            m.Status != MeasurementStatus.Recording &&
            m.Status != MeasurementStatus.Processing)
        {
            var deleteX = modeBadgeX - ButtonSize - ButtonMargin;
            var deleteY = topY;
            var deleteRect = new Rectangle(deleteX, deleteY, ButtonSize, ButtonSize);
            // Storing the rectangle during paint is what makes the button clickable.
            _deleteButtonRect = deleteRect;

            using var deletePath = CreateRoundedRectangle(deleteRect, 4);
            g.FillPath(e.Cache.GetSolidBrush(Color.FromArgb(200, 178, 34, 34)), deletePath);
            DrawTrashIcon(g, deleteRect);
        }

        if (e.Index == _hoveredIndex)
        {
            // The folder button keeps the delete slot free even when delete is not drawn, so its
            // position does not shift between rows.
            var folderX = modeBadgeX - ButtonSize - ButtonMargin - ButtonSize - ButtonGap;
            var folderY = topY;
            var folderRect = new Rectangle(folderX, folderY, ButtonSize, ButtonSize);
            _folderButtonRect = folderRect;

            using var folderPath = CreateRoundedRectangle(folderRect, 4);
            g.FillPath(e.Cache.GetSolidBrush(Color.FromArgb(200, 100, 100, 100)), folderPath);
            DrawFolderIcon(g, folderRect);
        }

        // Derives the secondary text colour from textColor, using a different factor on dark and
        // light backgrounds.
        var lightText = ControlPaint.Light(textColor, isDarkTheme ? -0.4f : 0.4f);
        // The duration line starts 22 px below the date line.
        var secondLineY = topY + 22;
        g.DrawString(m.DurationDisplay, DateFont, e.Cache.GetSolidBrush(lightText), leftX, secondLineY);

        var statusText = "●  " + GetStatusDisplayText(m.Status);

        var statusSize = g.MeasureString(statusText, BadgeFont);
        var statusBadgeWidth = (int)statusSize.Width + 12;
        var statusBadgeHeight = (int)statusSize.Height + 4;
        var statusBadgeX = cardBounds.Right - 10 - statusBadgeWidth;
        // Anchors the status badge to the card's bottom-right corner with a 10 px inset.
        var statusBadgeY = cardBounds.Bottom - 10 - statusBadgeHeight;
        var statusBadgeRect = new Rectangle(statusBadgeX, statusBadgeY, statusBadgeWidth, statusBadgeHeight);
        var statusBadgeBrush = GetStatusColor(m.Status);

        using var statusPath = CreateRoundedRectangle(statusBadgeRect, 4);
        g.FillPath(e.Cache.GetSolidBrush(statusBadgeBrush), statusPath);
        g.DrawString(statusText, BadgeFont, Brushes.White, statusBadgeX + 6, statusBadgeY + 2);
    }

    /// <summary>
    /// Joins four quarter arcs clockwise from the top-left corner. Bounds narrower or shorter than
    /// two radii make the corner arcs overlap.
    /// </summary>
    private static GraphicsPath CreateRoundedRectangle(Rectangle bounds, int radius)
    {
        var diameter = radius * 2;
        var path = new GraphicsPath();
        path.AddArc(bounds.X, bounds.Y, diameter, diameter, 180f, 90f);
        path.AddArc(bounds.Right - diameter, bounds.Y, diameter, diameter, 270f, 90f);
        path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0f, 90f);
        path.AddArc(bounds.X, bounds.Bottom - diameter, diameter, diameter, 90f, 90f);
        path.CloseFigure();
        return path;
    }

    /// <summary>
    /// Outlines a folder 4–5 px inside the button, with a tab one third of the inner width. A 20 px
    /// button gives tabWidth=(20-8)/3=4.
    /// </summary>
    private static void DrawFolderIcon(Graphics g, Rectangle bounds)
    {
        using var pen = new Pen(Color.White, 1.5f);
        var leftX = bounds.X + 4;
        var rightX = bounds.Right - 4;
        var topY = bounds.Y + 5;
        var bottomY = bounds.Bottom - 4;
        var tabWidth = (bounds.Width - 8) / 3;

        g.DrawLine(pen, leftX, topY + 3, leftX + tabWidth, topY + 3);
        g.DrawLine(pen, leftX, topY + 3, leftX, topY);
        g.DrawLine(pen, leftX, topY, leftX + tabWidth, topY);
        g.DrawLine(pen, leftX + tabWidth, topY, leftX + tabWidth, topY + 3);
        g.DrawLine(pen, leftX, topY + 3, leftX, bottomY);
        g.DrawLine(pen, leftX, bottomY, rightX, bottomY);
        g.DrawLine(pen, rightX, bottomY, rightX, topY + 3);
        g.DrawLine(pen, rightX, topY + 3, leftX + tabWidth, topY + 3);
    }

    /// <summary>
    /// Draws a lid bar, a small handle centred above it, and sides that taper toward the base.
    /// </summary>
    private static void DrawTrashIcon(Graphics g, Rectangle bounds)
    {
        using var pen = new Pen(Color.White, 1.5f);
        var centerX = bounds.X + bounds.Width / 2;
        var topY = bounds.Y + 4;
        var bottomY = bounds.Bottom - 4;
        var leftX = bounds.X + 5;
        var rightX = bounds.Right - 5;

        g.DrawLine(pen, leftX, topY + 3, rightX, topY + 3);
        g.DrawLine(pen, centerX - 2, topY, centerX + 2, topY);
        g.DrawLine(pen, centerX - 2, topY, centerX - 2, topY + 3);
        g.DrawLine(pen, centerX + 2, topY, centerX + 2, topY + 3);
        g.DrawLine(pen, leftX + 1, topY + 3, leftX + 2, bottomY);
        g.DrawLine(pen, rightX - 1, topY + 3, rightX - 2, bottomY);
        g.DrawLine(pen, leftX + 2, bottomY, rightX - 2, bottomY);
    }
}

/// <summary>
/// Carries the measurement whose delete button was clicked.
/// </summary>
public class MeasurementDeleteRequestedEventArgs(Measurement measurement) : EventArgs
{
    public Measurement Measurement { get; } = measurement;
}

/// <summary>
/// Carries the measurement whose folder button was clicked.
/// </summary>
public class MeasurementOpenFolderRequestedEventArgs(Measurement measurement) : EventArgs
{
    public Measurement Measurement { get; } = measurement;
}
