namespace ValvaRia.Spirallo2.Models;

using ValvaRia.Interfaces;

public static class FailureReasonCodeExtensions {
	private const string CLASS_NAME = "ValvaRia.Spirallo2.Models.FailureReasonCodeExtensions";

	/// <summary>
	/// Returns a human-readable, translated message for a failure code,
	/// suitable to show directly to an operator.
	/// </summary>
	/// <remarks>
	/// Falls back to a generic message for an unrecognized code rather than throwing.
	/// </remarks>
	public static string ToDisplayText(this FailureReasonCode code, ITranslation translation) {
		// The resource keys are looked up under CLASS_NAME; renaming the class or a key without
		// renaming its resource leaves only the default English text.
		return code switch {
			FailureReasonCode.VideoFileMissing => translation.Msg(CLASS_NAME, "MsgVideoFileMissing", "Video file is missing."),
			FailureReasonCode.VifFileMissing => translation.Msg(CLASS_NAME, "MsgVifFileMissing", "VIF file is missing."),
			FailureReasonCode.VideoRangeFailed => translation.Msg(CLASS_NAME, "MsgVideoRangeFailed", "Video range extraction failed."),
			FailureReasonCode.IndexGenerationFailed => translation.Msg(CLASS_NAME, "MsgIndexGenerationFailed", "Could not create the video index from the recording. Check that the video contains frame metadata."),
			FailureReasonCode.ProcessingFailed => translation.Msg(CLASS_NAME, "MsgProcessingFailed", "Processing failed due to an unexpected error."),
			FailureReasonCode.ProcessingNotRun => translation.Msg(CLASS_NAME, "MsgProcessingSkipped", "Processing hasn't been started."),
			FailureReasonCode.OutputValidationFailed => translation.Msg(CLASS_NAME, "MsgOutputValidationFailed", "Output validation failed — results are incomplete. Please check if you have the correct camera selected."),
			FailureReasonCode.ImportFailed => translation.Msg(CLASS_NAME, "MsgImportFailed", "Video import failed."),
			FailureReasonCode.ToFFileMissing => translation.Msg(CLASS_NAME, "MsgToFFileMissing", "ToF data file is missing."),
			FailureReasonCode.CrossFileMissing => translation.Msg(CLASS_NAME, "MsgCrossFileMissing", "Cross-section file is missing."),
			FailureReasonCode.OvalityFileMissing => translation.Msg(CLASS_NAME, "MsgOvalityFileMissing", "Ovality computations file is missing."),
			FailureReasonCode.ReportFilesMissing => translation.Msg(CLASS_NAME, "MsgReportFilesMissing", "Report files are missing."),
			_ => translation.Msg(CLASS_NAME, "MsgUnknownFailure", "Unknown failure.")
		};
	}

	/// <summary>
	/// Convenience overload for callers that only have the raw failure reason string.
	/// Falls back to a generic "Processing failed." for null/unrecognized input, without throwing.
	/// </summary>
	public static string ToDisplayText(string? failureReason, ITranslation translation) {
		// Enum.TryParse also accepts numeric strings, including numbers that name no code, and
		// those fall through to "Unknown failure". Parsing is case-sensitive.
		return failureReason != null && Enum.TryParse<FailureReasonCode>(failureReason, out FailureReasonCode code)
			? ToDisplayText(code, translation)
			: translation.Msg(CLASS_NAME, "MsgProcessingFailedGeneric", "Processing failed.");
	}
}
