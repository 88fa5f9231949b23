using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder
{
    /// <summary>
    /// Indicates whether the pictures can be mapped onto the gpf file or not.
    /// </summary>
    public enum PictureType
    {
        /// <summary>
        /// When <see cref="PictureType"/> is set to the value None then the user has the freedom to save a picture with all supported file formats.
        /// But this file can not be contained in the gpf file.
        /// </summary>
        None,

        /// <summary>
        /// Bmp, Jpeg, Png and Tiff can be stored in the gpf file; only None cannot.
        /// </summary>
        Bmp,

        Jpeg,

        Png,

        Tiff
    }

    /// <summary>
    /// The current video state.
    /// </summary>
    public enum VideoRecorderState
    {
        /// <summary>
        /// NotInitialized is the default value; Init must succeed before the device can start.
        /// </summary>
        NotInitialized,

        /// <summary>
        /// Playing means live video is shown without being written to a file.
        /// </summary>
        Playing,

        Recording,

        /// <summary>
        /// Paused keeps the recording file open so ResumeRecording continues it.
        /// </summary>
        Paused
    }

    /// <summary>
    /// Result of setting up a recording device.
    /// </summary>
    internal enum VideoRecordingInitResultType
    {
        Success,

        /// <summary>
        /// FailedToinitial is used as it is spelled; renaming it breaks every reference.
        /// </summary>
        FailedToinitial
    }

    /// <summary>
    /// This is the interface for selectable video recorders.
    /// </summary>
    public interface IVideoRecorder : IDisposable
    {
        /// <summary>
        /// Update video to fit the control size.
        /// </summary>
        void UpdateVideoSizeToControlSize();

        /// <summary>
        /// Set the picture box which should be used to display the video on.
        /// </summary>
        /// <param name="renderingControl"></param>
        void SetRenderingControl(PictureBox renderingControl);

        /// <summary>
        /// Gets correspouding Vcr control.
        /// </summary>
        global::ValvaRia.VideoInterfaces.IclsVCR VCR { get; }

        /// <summary>
        /// Gets a list of all recording devices.
        /// </summary>
        IReadOnlyList<string> RecordingDevices { get; }

        /// <summary>
        /// Initialize a specific recording device.
        /// </summary>
        /// <param name="deviceName">The device name, see "RecordingDevices".</param>
        /// <returns>true on success, false otherwise.</returns>
        RecorderResult Init(string deviceName);

        /// <summary>
        /// Video clicked event.
        /// </summary>
        event EventHandler<EventArgs> VideoClicked;

        /// <summary>
        /// Video double clicked event.
        /// </summary>
        event EventHandler<EventArgs> VideoDoubleClicked;

        /// <summary>
        /// Video MouseMoved Event.
        /// </summary>
        event EventHandler<EventArgs> VideoMouseMoved;

        #region Recording and playing

        /// <summary>
        /// Opens the color correction dialog (video preferences).
        /// </summary>
        /// <param name="ownerWindow">The owner window.</param>
        void OpenColorCorrectionDialog(IWin32Window ownerWindow);

        /// <summary>
        /// Whether video recorder is recording or not.
        /// </summary>
        bool IsRecording { get; }

        /// <summary>
        /// Recording time in seconds.
        /// </summary>
        TimeSpan RecordingTime { get; }

        /// <summary>
        /// Whether recording file size is supported or not.
        /// </summary>
        bool IsRecordingFileSizeAvailable { get; }

        /// <summary>
        /// Size of video recording file.
        /// </summary>
        double RecordingFileSize { get; }

        /// <summary>
        /// Whether to enable index file or not.
        /// </summary>
        bool EnableVideoIndexFile { get; set; }

        /// <summary>
        /// Default video file extension.
        /// </summary>
        string RecordingFileExtension { get; }

        /// <summary>
        /// Gets the currently activated device name.
        /// </summary>
        string DeviceName { get; }

        /// <summary>
        /// Starts the device.
        /// </summary>
        /// <returns>true on success, false otherwise.</returns>
        RecorderResult StartDevice();

        /// <summary>
        /// Starts video recording.
        /// </summary>
        /// <param name="fileName">
        /// When starting a new recording, "fileName" is used for the video file name. 
        /// After starting the recording, the new generated file name is stored in "fileName".
        /// When resuming recording, "fileName" is ignored.
        /// </param>
        /// <returns>true on success, false otherwise.</returns>
        RecorderResult StartRecording(ref string fileName);

        /// <summary>
        /// Stops video recording.
        /// </summary>
        /// <returns>true on success, false otherwise.</returns>
        RecorderResult StopRecording();

        /// <summary>
        /// Pause video recording.
        /// </summary>
        /// <returns>true on success, false otherwise.</returns>
        RecorderResult PauseRecording();

        /// <summary>
        /// Resume video recording after it was paused.
        /// </summary>
        /// <returns>true on success, false otherwise.</returns>
        RecorderResult ResumeRecording();

        /// <summary>
        /// Gets the recorder state
        /// </summary>
        VideoRecorderState State { get; }

        /// <summary>
        /// Raised when the state changed.
        /// </summary>
        event EventHandler<VideoRecorderState> StateChanged;

        /// <summary>
        /// Raised when the progress (file size and time) changed. (<see cref="RecordingTime"/> or <see cref="RecordingFileSize"/> changed).
        /// </summary>
        event EventHandler<RecordingProgressEventArgs> ProgressChanged;

        /// <summary>
        /// Check if the target picture type can be used to save pictures to the server database.
        /// </summary>
        /// <param name="pictureType">The target type.</param>
        /// <returns>True, if the picture type is supported, false otherwise.</returns>
        bool IsPictureTypeSupported(PictureType pictureType);

        /// <summary>
        /// Save current frame to a file.
        /// </summary>
        /// <param name="path">Absolute path to the output directory.</param>
        /// <param name="pictureType">Picture type keyword. The corresponding picture extention will be appended.</param>
        /// <param name="quality">Quality for pictures of type JPEG. Any value in the range 0 - 100.</param>
        /// <returns>A boolean Value indicating the success of this command.</returns>
        RecorderResult GrabPicture(ref string path, PictureType pictureType, int quality);

        /// <summary>
        /// Get current frame as bitmap.
        /// </summary>
        /// <returns>The current frame.</returns>
        Bitmap GetFrame();
        #endregion
    }
}
