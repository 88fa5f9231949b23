namespace TORLATIX.Core;

/// <summary>
/// The kinds of sewer objects the program lists and filters. The upper-case names are the ones
/// filter definitions are stored with; the others are what the views and grids name.
/// </summary>
public enum SewerItemType
{
	NONE = 0,
	SECTION,
	LATERALS,
	NODE,
	Main,
	Section,
	Lateral,
	Node,
	Manhole,
	ProjectBase,
	/// <summary>The names the data validation's rule files are chosen by.</summary>
	kSEWERITEM_SECTION,
	kSEWERITEM_LATERAL,
	kSEWERITEM_NODE
}
