using System;

namespace TORLATIX.Core;

public static class TORLATIXGeneralExceptionExtensions
{
	/// <summary>
	/// Wraps the exception in a TORLATIXGeneralException with the given message; the exception
	/// becomes its inner exception.
	/// </summary>
	public static TORLATIXGeneralException ToTORLATIXGeneralException(this Exception ex, string message)
	{
		return new TORLATIXGeneralException(message, ex);
	}
}
