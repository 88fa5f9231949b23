/*
 * Tracks multi-line video recording on the active VCR of the main video container. Per-line
 * details (section, video file) are kept in a static ten-slot array that every caller shares. Each
 * query looks up the VCR again through Super, and with no VCR the line count and current line come
 * back as -1 and any line state as Stopped. Creating a lateral pauses the container, stores the
 * current section and video file on the current line, then advances to the next line with the new
 * lateral. Switching back clears that line, steps back one line and asks the user whether to
 * continue.
 */
using System;
using ValvaRia.VideoInterfaces;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Core.UI;
using System.Windows.Forms;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// Video recording management
	/// </summary>
	public static class VideoRecording
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.VideoRecording";

		public static readonly int MAXIMUM_RECORDING_LINES = 10;

		public static readonly int NO_RECORDING_LINES = -1;

		public static readonly int SINGLE_RECORDING_LINE = 1;

		public static readonly int INVALID_RECORDING_LINE = -1;

		public static readonly int FIRST_RECORDING_LINE = 0;

		private static VideoRecordingLineInfo[] m_videoLineInfos = new VideoRecordingLineInfo[MAXIMUM_RECORDING_LINES];

		#region Private Recording methods
		static IclsVCR GetActiveVCRInstance()
        {
			// Returns null when there is no active video container, which every public member
			// treats as having no VCR.
			if (!Super.HasActiveVideoContainer) return null;

			return Super.MainVideoContainer.GetActiveVCRInstance();
		}
        #endregion

        #region Public Recording methods

        public static bool HasActiveVCR()
        {
			return (GetActiveVCRInstance() != null);
        }

		public static bool HasMultiLineRecording()
        {
			return RecordingLineCount > SINGLE_RECORDING_LINE;
		}

		public static bool HasAnyLinePaused()
		{
			for (int i = FIRST_RECORDING_LINE; i < RecordingLineCount; i++)
			{
				if (GetRecordingLineState(i).HasFlag(enmGrabberStates.Paused)) return true;
			}

			return false;
		}

		public static bool HasCurrentLinePaused()
        {
			return GetRecordingLineState(CurrentRecordingLine).HasFlag(enmGrabberStates.Paused);
		}
        #endregion

        /// <summary>
        /// Returns the number of recording lines
        /// </summary>
        public static int RecordingLineCount
		{
			get 
			{
				// Yields -1 rather than 0 without a VCR, so comparisons such as
				// HasMultiLineRecording stay false.
				return (!HasActiveVCR()) ? NO_RECORDING_LINES : GetActiveVCRInstance().RecordingLineCount;
			}
		}

		public static int CurrentRecordingLine
        {
			get
            {
				if (HasActiveVCR())
				{
					return GetActiveVCRInstance().RecordingLine;
				}

				return INVALID_RECORDING_LINE;
			}
			set
            {
				if (HasActiveVCR())
				{
					GetActiveVCRInstance().RecordingLine = value;
				}
			}
        }

		public static enmGrabberStates GetRecordingLineState(int line)
        {
			var activeVCR = GetActiveVCRInstance();
			// An invalid line (-1) or a missing VCR is reported as Stopped instead of being passed
			// to the VCR.
			if (activeVCR == null || line == INVALID_RECORDING_LINE) return enmGrabberStates.Stopped;

            return activeVCR.RecordingLineState(line);
		}

		public static VideoRecordingLineInfo GetRecordingLineInfo(int line)
        {
			// Any negative line gives null; a non-negative line reads the slot directly, so it
			// must be below MAXIMUM_RECORDING_LINES.
			return (line > INVALID_RECORDING_LINE) ? m_videoLineInfos[line] : null;
        }

		public static void SetRecordingLineInfo(int line, VideoRecordingLineInfo info)
        {
			if (line > INVALID_RECORDING_LINE)
			{
				m_videoLineInfos[line] = info;
			}
        }

		public static int NextAvailableRecordingLine()
		{
			if (!HasMultiLineRecording()) return NO_RECORDING_LINES;

			if (RecordingLineCount > CurrentRecordingLine + 1)
            {
				return CurrentRecordingLine + 1;
            } 

			return NO_RECORDING_LINES;
		}

		public static void ProceedCreateNewLateral(SECTION currentRecordingSection, SECTION newLateral)
		{
			if (NextAvailableRecordingLine() == NO_RECORDING_LINES) return;
			
			Super.MainVideoContainer.Pause(false);

			// The stored info is reused, with only its section replaced, unless the current line
			// is both Recording and Paused or has no stored info.
			if (!GetRecordingLineState(CurrentRecordingLine).HasFlag(enmGrabberStates.Recording) || !GetRecordingLineState(CurrentRecordingLine).HasFlag(enmGrabberStates.Paused))
			{
				VideoRecordingLineInfo lineInfo = GetRecordingLineInfo(CurrentRecordingLine);

				if (lineInfo != null)
				{
					lineInfo.Section = newLateral;
					return;
				}
			}

			VideoRecordingLineInfo mainLateralInfo = new VideoRecordingLineInfo()
			{
				LineNumber = CurrentRecordingLine,
				Section = currentRecordingSection,
				VideoFileName = Super.MainVideoContainer.CurrentRecordedVideo
			};

			// The main line's info is captured before advancing, so it keeps the old line number
			// and the video file recorded so far.
			CurrentRecordingLine = (CurrentRecordingLine + 1);

			VideoRecordingLineInfo newLateralInfo = new VideoRecordingLineInfo()
			{
				LineNumber = CurrentRecordingLine,
				Section = newLateral,
			};

			SetRecordingLineInfo(mainLateralInfo.LineNumber, mainLateralInfo);
			SetRecordingLineInfo(newLateralInfo.LineNumber, newLateralInfo);
		}

		public static bool ProceedSwitchToMainSection(Guid mainSectionGuid)
        {
			if (!HasMultiLineRecording()) return false;

			VideoRecordingLineInfo currentInfo = GetRecordingLineInfo(CurrentRecordingLine - 1);

			if (currentInfo != null && currentInfo.Section.OBJ_PK == mainSectionGuid)
			{
				// The lateral's line info is cleared before stepping back, so its slot is empty
				// for the next lateral.
				SetRecordingLineInfo(CurrentRecordingLine, null);
				CurrentRecordingLine--;

				if (VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ProceedSwitchToMainSection_Continue", "Do you want to continue video recording on line {0}?", (CurrentRecordingLine + 1)),
					TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					return true;
				}
			}

			return false;
		}

		public static VideoRecordingLineInfo ProceedStartRecording()
		{
			// Gives the info stored for the current line, or null when none was set or there is no
			// VCR.
			return GetRecordingLineInfo(CurrentRecordingLine);
		}

		public static bool ReadyToSwitchToMainSection()
		{
			if (!HasMultiLineRecording()) return true;

			enmGrabberStates grabberState = GetRecordingLineState(CurrentRecordingLine);

			// Switching back is refused while the current line is recording or paused; single-line
			// setups always pass.
			if (grabberState.HasFlag(enmGrabberStates.Recording) || grabberState.HasFlag(enmGrabberStates.Paused))
			{
				VXMessageBox.Show(Translation.Msg(
					CLASS_NAME, 
					"ReadyToSwitchToMainSection_Recording", 
					"Stop MPEG recording before stop lateral inspection"),
					TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return false;
			}

			return true;
		}
	}

	public class VideoRecordingLineInfo
	{
		public int LineNumber;
		public string VideoFileName;
		public SECTION Section;
		public Guid ObservationPk;
	}
}
