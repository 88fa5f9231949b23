/*
 * Declares the full video recorder contract the application drives. It repeats the grabber's init,
 * live, record, overlay and codec members. It adds device selection from name lists, changing the
 * grabber device at run time, settings dialogs, index-file writing, GDI overlay objects, several
 * recording lines and a SomethingHappened event. Results use enmRetCodes, and states use the
 * enmGrabberStates bits declared below.
 */
namespace ValvaRia.VideoInterfaces
{
    using System;
    using System.Collections;
    using System.Drawing;

    public interface IclsVCR
    {
        bool AutoStopDevice { get; set; }

        Boolean EnableNonValvaRiaDevices { set; get; }  // device names which do not start with 'ValvaRia:' 

        string[] DeviceNamesCOM { get; }

        string DeviceName { get; set; }

        string LastUsedDevice { get; }


        enmRetCodes Init(IntPtr hwnd);
        void Close();

        enmRetCodes StartDevice();
        enmRetCodes StopDevice();

        enmRetCodes StartLiveVideo(System.IntPtr hwnd);
        enmRetCodes StopLiveVideo();

        void Repaint();

        double AspectRatio { set; get; }




        void ColorCorrectionGetRange(enmColorCorrections param, out int min, out int max);
        enmColorCorrections ColorCorrectionSupport();
        void ColorCorrectionSetValue(enmColorCorrections param, int value);
        int ColorCorrectionGetValue(enmColorCorrections param);
        int ColorCorrectionGetDefault(enmColorCorrections param);
        void ColorCorrectionsReadSettings();
        void ColorCorrectionsSaveSettings();

        enmRetCodes StartRecord(ref string Filename);
        enmRetCodes PauseRecord();
        enmRetCodes ResumeRecord();
        enmRetCodes StopRecord();
        /// <summary>
        /// Gives the recording time as an int, beside the TimeSpan RecordingTime further down.
        /// </summary>
        int RecordingTimeCOM { get; }
        double RecordingFileSize { get; }

        bool RecordingFileSizeAvailable { get; }

        string RecordingFileExtension { get; set; }

        enmRetCodes GrabPicture(ref string Filename, enmPictureTypes PictureType, int Quality);


        enmGrabberStates State { get; }

        void DeviceConfigDlg();
        int CodecQuality { get; set; }
        enmRetCodes NativeDeviceConfigDlg();

        // display overlay

        bool ovlOverlayAvailable { get; }

        int ovlCols { get; }
        int ovlRows { get; }
        void ovlCls();
        void ovlWriteText(int col, int row, string Text);
        void ovlSetDefaultColor(Color textColor, Color textBackColor);
        void ovlWriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string Text);

        bool ovlEnable { get; set; }

        bool ovlTextBackIntensityAvailable { get; }

        int ovlTextBackIntensity { get; set; }

        enmRetCodes ovlLoadCenteredImage(string Filename);

        int ImageWidth { get; }
        int ImageHeight { get; }


        string[] GetVideoFormats();

        string VideoFormat { get; set; }

        int ovlFontSize { get; set; }

        string[] DeviceNamesWDMCOM { get; }

        string[] GetCodecs();
        string Codec { get; set; }


        string[] GetVideoNorms();
        string VideoNorm { get; set; }

        string[] GetInputChannelNames();
        string InputChannel { set; get; }

        bool CodecConfigDlgAvailable { get; }
        void CodecConfigDlg();

        object GrabberObject { get; }

        enmRetCodes ChangeGrabberDevice(string deviceName, int fontSize);

        bool AudioSampleGrabberEnabled { get; set; }

        string Framerate { get; set; }

        double MainDistanceDirrenceToWriteIntoIndexFile { set; get; }

        void GetAudioLevels(out int peekL, out int peekR, out int avgL, out int avgR);

        /// <summary>
        /// An ArrayList holds plain objects, so callers cast each entry; DeviceNamesCOM and
        /// DeviceNamesWDMCOM return string arrays instead.
        /// </summary>
        ArrayList DeviceNames { get; }

        TimeSpan RecordingTime { get; }

        bool EnableVideoIndexFile { get; set; }

        enmPictureTypes GetPictureTypes();

        void WriteLaserCalibrationInfoToIndexFile(double slope, double intercept);

        bool ovlAutoUpdate { get; set; }

        double DisplayAspectRatio { get; }

        // can hold Size and (empty Size (0,0))
        System.Drawing.Size ImageSize { get; }



        object ovlGDIFont { get; set; }

        enmRetCodes ExecuteFunction(enmGrabberFunctions f, object o1, object o2);

        float ovlRowToPixel { get; }
        float ovlColToPixel { get; }

        Color TransparentColor { get; }

        void DeviceOSDSettingsDlg(object owner, bool showModal);

        void DeviceOSDSettingsDlgEx(object owner, bool showModal);

        void DeviceColorCorrectionDlg(object owner, bool modal, System.Drawing.Point StartUpPosition);

        /// <summary>
        /// The four GDIObject calls take the object as a plain object, so its real type is set by
        /// the implementation.
        /// </summary>
        void GDIObjectDraw(object go);

        void GDIObjectRemove(object go);

        void GDIObjectMove(object go, System.Drawing.Size ContainerSize, System.Drawing.Point Pos);

        void GDIObjectSetValue(object go, int valIndex, float value);

        double OSDDistance { set; }

        int OSDDistanceUnit { set; }

        bool ovlGDIAvailable { get; }

        /// <summary>
        /// Both parameters are optional nullable doubles, so a call with no arguments passes null
        /// for both pan and tilt.
        /// </summary>
        void WriteToIndexFile(double? panPosition = null, double? tiltPosition = null);

        // can hold Size and (empty Size (0,0))
        System.Drawing.Size LiveDisplaySize { get; }

        int InstanceID { get; }

        System.Drawing.Bitmap GetFrame();

        enmVideoLicenses EnabledLicenses { set; }

        /// <summary>
        /// Returns the state bits of one recording line, chosen by its number.
        /// </summary>
        enmGrabberStates RecordingLineState(int recordingLine);

        int RecordingLine { get; set; }

        int RecordingLineCount { get; }

        /// <summary>
        /// Minimum frame intervall in milliseconds.
        /// </summary>
        int MinFrameIntervall { get; }

        void ReadGrabberBorders(out int borderLeft, out int borderTop, out int borderRight, out int borderBottom);

        void dlgAdjustBlackBorders(object owner, bool showModal);

        /// <summary>
        /// Raised with an EventTypes value and an int. INITIALIZATION_COMPLETE, DEVICE_STARTED and
        /// UNLOAD equal InitExecuted, DeviceStarted and ShutdownExecuted, so a handler's switch can
        /// name only one of each pair as a case.
        /// </summary>
        event SomethingHappenedEvent SomethingHappened;
    }

    // color correction types

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("8E8D9080-1ACF-4ae3-A016-708CAAEAFB32")]
    public enum enmColorCorrections
    {
        /// <summary>
        /// The members are single bits from 1 to 512, but the enum has no Flags attribute, so a
        /// combined value such as 3 prints as "3" rather than as names. The ComVisible and Guid
        /// attributes give the enum a fixed COM identity, and COM clients rely on these numbers.
        /// </summary>
        None = 0,
        Brightness = 1,
        Contrast = 2,
        Saturation = 4,
        Hue = 8,
        Gamma = 16,
        BacklightCompensation = 32,
        ColorEnable = 64,
        Gain = 128,
        Sharpness = 256,
        WhiteBalance = 512,

        // Name used by callers for the same member; same value.
        NONE = None
    }

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("16CCD40A-99B2-4123-9F52-C3A77F87A7EF")]
    [Flags()]
    public enum enmGrabberStates
    {
        /// <summary>
        /// States combine as bits: Initialized|DeviceRunning|LiveVideo is 14. Stopped and None are
        /// 0, so HasFlag(Stopped) is true for every state, and a stopped grabber is found by
        /// testing == 0.
        /// </summary>
        None = 0,
        DeviceValid = 1,
        Initialized = 2,
        DeviceRunning = 4,
        LiveVideo = 8,
        Recording = 16,
        RecordingPaused = 32,

        // Names used by callers for the same members; same values.
        Stopped = None,
        Connected = Initialized,
        stRecord = Recording,
        Paused = RecordingPaused
    }

    // picture types

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("2387A5A8-6600-4928-9D89-1307A0DA34FD")]
    public enum enmPictureTypes
    {
        /// <summary>
        /// The members are plain sequential numbers from 1 to 4, not bits.
        /// </summary>
        None = 0,
        BMP = 1,
        JPEG = 2,
        PNG = 3,
        TIFF = 4,

        // Name used by callers for the same member; same value.
        JPG = JPEG
    }
}
