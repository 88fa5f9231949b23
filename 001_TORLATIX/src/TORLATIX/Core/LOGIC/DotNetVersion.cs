namespace TORLATIX.Core.LOGIC;

/// <summary>
/// .NET runtime versions a program can require; the number is the major version.
/// </summary>
public enum DotNetVersion
{
	dnetCore6 = 6,
	dnetCore8 = 8,
}
