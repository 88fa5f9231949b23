using System;

namespace TORLATIX.Core;

public static partial class ExceptionHandling
{
	/// <summary>
	/// Builds a TORLATIXGeneralException that records its origin and number.
	/// </summary>
	public static TORLATIXGeneralException CreateException(string assemblyName, string functionName, int number, string text, Exception innerException = null)
	{
		return new TORLATIXGeneralException(text, innerException)
		{
			AssemblyName = assemblyName,
			FunctionName = functionName,
			Number = number
		};
	}
}
