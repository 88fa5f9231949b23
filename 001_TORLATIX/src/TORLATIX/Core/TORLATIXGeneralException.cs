using System;

namespace TORLATIX.Core;

/// <summary>
/// Exception of the TORLATIX code, carrying where it was raised (assembly or class, function)
/// and an error number.
/// </summary>
public class TORLATIXGeneralException : Exception
{
	public TORLATIXGeneralException(string message, Exception innerException = null)
		: base(message, innerException)
	{
	}

	public string AssemblyName { get; set; }

	public string FunctionName { get; set; }

	public int Number { get; set; }

	/// <summary>How grave the error is (0: plain error).</summary>
	public int Severity { get; set; }

	/// <summary>The values the message's placeholders ({0}, {1}, …) are filled with.</summary>
	public object[] TextParams { get; set; }
}
