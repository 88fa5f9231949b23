namespace LorlaRel.NDK
{
	/// <summary>
	///   Stream in memory for blobs and downloaded data.
	/// </summary>
	public class DRAROVEL_MemoryStream : System.IO.MemoryStream
	{
	}
}
