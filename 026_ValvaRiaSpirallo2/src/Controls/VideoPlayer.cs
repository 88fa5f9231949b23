/*
 * Hosts a LibVLC video view with a play/pause toggle, a seek track bar and a full-screen toggle,
 * and binds them through a DevExpress MVVM context to a VideoPlayerViewModel taken from the
 * service provider. The view model supplies the button text, the checked state, the track value
 * and maximum, and the distance. Track scrolling and play/pause toggling go to its commands.
 * Checking the full-screen button moves the video and its controls into a borderless owned form,
 * and unchecking it moves them back and disposes that form. Nothing happens in full screen until
 * SetMediaPlayer has attached a player.
 */
using DevExpress.Mvvm.POCO;
using DevExpress.Utils.MVVM;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LibVLCSharp.Shared;
using LibVLCSharp.WinForms;
using Microsoft.Extensions.DependencyInjection;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.ViewModels;
using Control = System.Windows.Forms.Control;
namespace ValvaRia.Spirallo2.Controls;

public partial class VideoPlayer
    : XtraUserControl, INotifyPropertyChanged
{
    private readonly Microsoft.Extensions.Logging.ILogger<VideoPlayer> _logger;
    /// <summary>
    /// Expression-bodied, so every access asks the MVVM context again for its
    /// VideoPlayerViewModel-typed fluent API.
    /// </summary>
    private MVVMContextFluentAPI<VideoPlayerViewModel> _viewModelContext => videoPlayerMvvmContext.OfType<VideoPlayerViewModel>();

    /// <summary>
    /// Non-null only while full screen is active; ExitFullScreen uses it to return early when it is
    /// called a second time.
    /// </summary>
    private System.Windows.Forms.Form? _fullScreenForm;
    private PanelControl? _fullScreenControlPanel;
    /// <summary>
    /// Starts as "--" until the view-model binding pushes a value.
    /// </summary>
    private String? _currentDistance = "--";

    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    public string CurrentDistance
    {
        get => _currentDistance;
        set
        {
            // PropertyChanged is raised only on a real change, so assigning the same string does
            // nothing.
            if (_currentDistance != value)
            {
                _currentDistance = value;
                OnPropertyChanged(nameof(CurrentDistance));
            }
        }
    }
    private bool _showMarqueeProgressBar;
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    public bool ShowMarqueeProgressBar
    {
        get => _showMarqueeProgressBar;
        set
        {
            if (_showMarqueeProgressBar != value)
            {
                _showMarqueeProgressBar = value;
                OnPropertyChanged(nameof(ShowMarqueeProgressBar));
                // Visibility follows the flag only when it changes; the constructor hides the bar,
                // which matches the false default.
                if (_showMarqueeProgressBar)
                {
                    busyProgressBar.Show();
                }
                else
                {
                    busyProgressBar.Hide();
                }
            }
        }
    }
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    public string ProgressBarText
    {
        // There is no backing field: the text lives on the progress bar, so the getter first
        // returns the designer's text.
        get => busyProgressBar.Text;
        set
        {
            if (busyProgressBar.Text != value)
            {
                busyProgressBar.Text = value;
                OnPropertyChanged(nameof(ProgressBarText));
            }
        }
    }

    public VideoPlayer()
    {
        InitializeComponent();
        // Must run after InitializeComponent, which sets the client size: with 636×403 and the
        // 250×30 bar, integer division places the bar at (193, 186).
        CenterControl(busyProgressBar);
        busyProgressBar.Hide();
        _logger = Program.ServiceProvider.GetService<Microsoft.Extensions.Logging.ILogger<VideoPlayer>>()!;
        // The view model must be set before InitializeBindings binds against it;
        // GetRequiredService throws if it is not registered.
        videoPlayerMvvmContext.SetViewModel(typeof(VideoPlayerViewModel), Program.ServiceProvider.GetRequiredService<VideoPlayerViewModel>());
        InitializeBindings();
    }
    private void InitializeBindings()
    {
        _viewModelContext.SetBinding(playPauseChk, dest => dest.Text, source => source.PlayPauseChkTxt);
        _viewModelContext.SetBinding(playPauseChk, dest => dest.Checked, source => source.PlayPauseChkChecked);
        _viewModelContext.SetBinding(videoTrack, dest => dest.Value, source => source.VideoTrackValue);
        _viewModelContext.SetBinding(videoTrack.Properties, dest => dest.Maximum, source => source.VideoTrackMaximum);
        _viewModelContext.SetBinding(this, dest => dest.CurrentDistance, source => source.CurrentDistance);
        // Track scrolling and play/pause toggling are routed to view-model commands instead of
        // being handled here.
        _viewModelContext.WithEvent<EventArgs>(videoTrack, nameof(videoTrack.Scroll)).EventToCommand(v => v.VideoTrackScroll());
        _viewModelContext.WithEvent<EventArgs>(playPauseChk, nameof(playPauseChk.CheckedChanged)).EventToCommand(v => v.PlayPauseVideo());
    }
    public void SetMediaPlayer(MediaPlayer mediaPlayer)
    {
        // Until this is called, GoFullScreen returns without doing anything.
        videoDisplay.MediaPlayer = mediaPlayer;
    }
    private void CenterControl(Control control)
    {
        control.Location = new System.Drawing.Point(
            (this.ClientSize.Width - control.Width) / 2,
            (this.ClientSize.Height - control.Height) / 2);
    }
    public void GoFullScreen()
    {

        if (videoDisplay.MediaPlayer == null)
        {
            // No video loaded; ignore request
            return;
        }

        // The full-screen window is given this form as Owner, so it cannot be built without one.
        var parentForm = this.FindForm();
        if (parentForm == null)
        {
            // Can't open fullscreen without owner form
            return;
        }

        // Create a borderless top-level form
        _fullScreenForm = new System.Windows.Forms.Form
        {
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None,
            WindowState = System.Windows.Forms.FormWindowState.Maximized,
            TopMost = true,
            KeyPreview = true,
            Owner = parentForm
        };
        // With KeyPreview on, the form sees Escape before the focused child, so Escape anywhere in
        // full screen unchecks the button.
        _fullScreenForm.KeyDown += VideoDisplay_KeyDown;
        _fullScreenForm.FormClosing += FullScreenForm_FormClosing;

        // Docking places the play button on the left, the full-screen button on the right and the
        // track across the rest of the bottom panel.
        playPauseChk.Dock = DockStyle.Left;
        videoTrack.Dock = DockStyle.Fill;

        _fullScreenControlPanel = new()
        {
            MinimumSize = new System.Drawing.Size(0, 50),
            Dock = DockStyle.Bottom,
            Padding = new Padding(0),
            AutoSize = true,
            Visible = true
        };
        videoTrack.KeyDown += VideoDisplay_KeyDown;
        playPauseChk.KeyDown += VideoDisplay_KeyDown;

        // Full screen covers the monitor that currently shows this control, which need not be the
        // primary one.
        var screen = System.Windows.Forms.Screen.FromControl(this);
        _fullScreenForm.Bounds = screen.Bounds;

        fullScreenVideoFeedBtn.Dock = DockStyle.Right;
        // A control has one parent, so adding it here removes it from this control; ExitFullScreen
        // re-adds each one.
        _fullScreenControlPanel.Controls.Add(videoTrack);
        _fullScreenControlPanel.Controls.Add(fullScreenVideoFeedBtn);
        _fullScreenControlPanel.Controls.Add(playPauseChk);
        videoDisplay.Dock = DockStyle.Fill;
        _fullScreenForm.Controls.Add(_fullScreenControlPanel);
        _fullScreenForm.Controls.Add(videoDisplay);
        _fullScreenForm.Show();
    }
    private void VideoDisplay_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        int windowHeight = _fullScreenForm!.ClientSize.Height;
        int windowWidth = _fullScreenForm.ClientSize.Width;
        var showPanel = e.Y >= windowHeight - _fullScreenControlPanel!.Height;
        _fullScreenControlPanel.Visible = showPanel;
    }
    private void ExitFullScreen()
    {
        if (_fullScreenForm is null)                // <-- guard against calling twice
            return;

        // optional: reduce visual glitches
        this.SuspendLayout();
        _fullScreenForm.SuspendLayout();

        // Move the back-button back first (clean)
        fullScreenVideoFeedBtn.Dock = DockStyle.None;
        // Re-adding each control takes it out of the panel or form before those are disposed, so
        // disposing them does not dispose the moved controls.
        Controls.Add(fullScreenVideoFeedBtn);

        videoDisplay.Dock = DockStyle.None;
        videoDisplay.KeyDown -= VideoDisplay_KeyDown;
        this.Controls.Add(videoDisplay);
        playPauseChk.Dock = DockStyle.None;
        playPauseChk.KeyDown -= VideoDisplay_KeyDown;
        this.Controls.Add(playPauseChk);
        videoTrack.Dock = DockStyle.None;
        videoTrack.KeyDown -= VideoDisplay_KeyDown;
        this.Controls.Add(videoTrack);

        _fullScreenControlPanel!.PreviewKeyDown -= FullScreenControlPanel_KeyDown;
        _fullScreenControlPanel.Controls.Clear();
        _fullScreenControlPanel.Dispose();
        _fullScreenControlPanel = null;

        _fullScreenForm.KeyDown -= VideoDisplay_KeyDown;
        // Unhooked before Close so FullScreenForm_FormClosing cannot cancel this close and post
        // another uncheck.
        _fullScreenForm.FormClosing -= FullScreenForm_FormClosing;

        _fullScreenForm.ResumeLayout();
        _fullScreenForm.Close();
        _fullScreenForm.Dispose();
        _fullScreenForm = null;

        this.ResumeLayout();
    }
    private void fullScreenVideoFeedBtn_CheckedChanged(object sender, EventArgs e)
    {
        // Checked enters full screen and unchecked leaves it; leaving restores 0xE7C2, the
        // designer's starting glyph.
        if (fullScreenVideoFeedBtn.Checked)
        {
            GoFullScreen();
            fullScreenVideoFeedBtn.Text = ((char)0xE73F).ToString();
            return;
        }

        ExitFullScreen();
        fullScreenVideoFeedBtn.Text = ((char)0xE7C2).ToString();
    }
    private void VideoDisplay_KeyDown(object? sender, System.Windows.Forms.KeyEventArgs e)
    {
        // Setting Checked to false raises CheckedChanged, which runs ExitFullScreen; outside full
        // screen the button is already unchecked, so nothing changes.
        if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            fullScreenVideoFeedBtn.Checked = false; // exit fullscreen when Escape is pressed
    }

    private void FullScreenForm_FormClosing(object? sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        // Closes for any reason other than UserClosing go through unchanged.
        if (e.CloseReason != System.Windows.Forms.CloseReason.UserClosing)
            return;
        // Leave full screen through the button so the moved controls return to this control.
        e.Cancel = true;
        // BeginInvoke defers the uncheck, so ExitFullScreen, which closes and disposes this form,
        // runs after FormClosing returns rather than inside it.
        BeginInvoke(new Action(() => fullScreenVideoFeedBtn.Checked = false));
    }

    private void FullScreenControlPanel_KeyDown(object? sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
    {
        if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            fullScreenVideoFeedBtn.Checked = false; // exit fullscreen when Escape is pressed
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        // The setters pass the name explicitly; the CallerMemberName default covers calls made
        // without one.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected override void Dispose(bool disposing)
    {
        // Only an explicit Dispose releases the view model's media player; when disposing is
        // false, managed cleanup is skipped.
        if (disposing)
        {
            if (components != null)
                components.Dispose();

            videoPlayerMvvmContext.OfType<VideoPlayerViewModel>().ViewModel.UnInitializeMediaPlayer();
        }

        base.Dispose(disposing);
    }

    public ViewModels.VideoPlayerViewModel GetViewModel()
    {
        // Returns the instance the constructor placed in the MVVM context.
        return _viewModelContext.ViewModel;
    }
}
