namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Returned typed by Task when calling GetInspectionVideoPath function
/// </summary>
public class GetInspectionVideoPathResult {
	/// <summary>
	/// Found only has meaning when IsSuccess is true; Path is null when nothing was found.
	/// </summary>
	public required bool IsSuccess { get; init; }
	public required bool Found { get; init; }
	public string? Path { get; set; }
}
