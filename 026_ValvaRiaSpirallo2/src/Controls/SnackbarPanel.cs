/*
 * Shows a short-lived notification strip along the bottom of a parent control, with a message, a
 * clickable action text and a progress bar that shrinks. ShowAtBottom must run after construction:
 * it sizes and places the panel and starts the stopwatch and both timers. The expire timer
 * disposes the panel after durationMs, and Dispose removes it from its parent. The animation timer
 * repaints every 30 ms so OnPaint can shorten the bar from the elapsed time. Clicking the action
 * area stops both timers and raises ActionClicked without disposing the panel.
 */
using System.Diagnostics;
using System.Drawing.Drawing2D;

namespace ValvaRia.Spirallo2.Controls;

internal sealed class SnackbarPanel : Panel
{
    /// <summary>
    /// Panel heights for one-line and two-line layouts; ShowAtBottom picks one.
    /// </summary>
    private const int SingleLineHeight = 44;
    private const int TwoLineHeight = 64;
    private const int LeftPadding = 12;
    private const int RightPadding = 16;
    private const int Gap = 16;
    private const int ProgressBarHeight = 3;

    private static readonly Font MessageFont = new("Segoe UI", 9.5f);
    private static readonly Font ActionFont = new("Segoe UI", 9.5f, FontStyle.Bold);

    private readonly string _message;
    private readonly string _actionText;
    private readonly int _durationMs;
    private readonly System.Windows.Forms.Timer _expireTimer;
    private readonly System.Windows.Forms.Timer _animationTimer;
    /// <summary>
    /// Measures time since ShowAtBottom; OnPaint uses it to size the progress bar.
    /// </summary>
    private readonly Stopwatch _stopwatch = new();
    /// <summary>
    /// Recomputed on every paint, so clicks before the first paint miss it.
    /// </summary>
    private Rectangle _actionRect;
    private bool _twoLineLayout;

    public event EventHandler? ActionClicked;

    public SnackbarPanel(string message, string actionText, int durationMs)
    {
        _message = message;
        _actionText = actionText;
        _durationMs = durationMs;
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        Height = SingleLineHeight;
        Cursor = Cursors.Default;

        // durationMs sets both the lifetime and the progress divisor; a WinForms Timer rejects an
        // Interval below 1.
        _expireTimer = new System.Windows.Forms.Timer { Interval = durationMs };
        // Disposing on the first tick ends the snackbar.
        _expireTimer.Tick += delegate { Dispose(); };

        _animationTimer = new System.Windows.Forms.Timer { Interval = 30 };
        _animationTimer.Tick += delegate { Invalidate(); };
    }

    public void ShowAtBottom(Control parent)
    {
        // Leaves an 8 px margin on each side of the parent.
        Width = parent.ClientSize.Width - 16;
        using var g = parent.CreateGraphics();
        var messageWidth = (int)g.MeasureString(_message, MessageFont).Width;
        var actionWidth = (int)g.MeasureString(_actionText, ActionFont).Width;
        // Switches to two lines when the one-line width does not fit. Example: width 300, message
        // 220, action 60 gives 12+220+16+60+16=324 > 300, so the height becomes 64.
        _twoLineLayout = LeftPadding + messageWidth + Gap + actionWidth + RightPadding > Width;
        Height = _twoLineLayout ? TwoLineHeight : SingleLineHeight;
        Left = 8;
        Top = parent.ClientSize.Height - Height - 8;
        // The anchors keep the panel at the bottom and stretch it when the parent resizes.
        Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        BringToFront();
        Visible = true;
        _stopwatch.Start();
        _expireTimer.Start();
        _animationTimer.Start();
    }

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

    protected override void OnPaint(PaintEventArgs e)
    {
        var g = e.Graphics;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

        using var bgPath = CreateRoundedRectangle(ClientRectangle, 6);
        using var bgBrush = new SolidBrush(Color.FromArgb(50, 50, 55));
        g.FillPath(bgBrush, bgPath);

        var actionSize = g.MeasureString(_actionText, ActionFont);
        var actionWidth = (int)actionSize.Width;
        var actionHeight = (int)actionSize.Height;
        var actionX = Width - actionWidth - RightPadding;
        using var actionBrush = new SolidBrush(Color.FromArgb(100, 180, 255));

        if (_twoLineLayout)
        {
            // In two-line mode the message sits near the top and the action goes one font height
            // plus 6 px below it, at the right.
            var messageY = 22 - MessageFont.Height / 2 - 4;
            g.DrawString(_message, MessageFont, Brushes.White, LeftPadding, messageY);
            var actionY = messageY + MessageFont.Height + 6;
            _actionRect = new Rectangle(actionX - 4, actionY - 2, actionWidth + 8, actionHeight + 4);
            g.DrawString(_actionText, ActionFont, actionBrush, actionX, actionY);
        }
        else
        {
            // In one-line mode both texts are centred vertically in the area above the progress
            // bar.
            var messageY = (Height - ProgressBarHeight - MessageFont.Height) / 2;
            g.DrawString(_message, MessageFont, Brushes.White, LeftPadding, messageY);
            var actionY = (Height - ProgressBarHeight - actionHeight) / 2;
            _actionRect = new Rectangle(actionX - 4, actionY - 2, actionWidth + 8, actionHeight + 4);
            g.DrawString(_actionText, ActionFont, actionBrush, actionX, actionY);
        }

        // Runs from 1 down to 0, clamped at 0. For example, 1250 ms into a 5000 ms snackbar gives
        // 0.75 of the width.
        var progress = Math.Max(0f, 1f - _stopwatch.ElapsedMilliseconds / (float)_durationMs);
        var barY = Height - ProgressBarHeight;
        var barWidth = (int)(Width * progress);
        if (barWidth > 0)
        {
            using var barBrush = new SolidBrush(Color.FromArgb(100, 180, 255));
            g.FillRectangle(barBrush, 0, barY, barWidth, ProgressBarHeight);
        }
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        if (_actionRect.Contains(e.Location))
        {
            // Stopping both timers keeps the panel open after the action is clicked.
            _expireTimer.Stop();
            _animationTimer.Stop();
            ActionClicked?.Invoke(this, EventArgs.Empty);
            return;
        }
        base.OnMouseClick(e);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _expireTimer.Stop();
            _expireTimer.Dispose();
            _animationTimer.Stop();
            _animationTimer.Dispose();
            // Removes the panel from its parent so a disposed control is not left in the Controls
            // collection.
            Parent?.Controls.Remove(this);
        }
        base.Dispose(disposing);
    }
}
