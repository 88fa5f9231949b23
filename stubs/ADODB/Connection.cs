// Stand-in for ADODB (ActiveX Data Objects COM interop): the connection interface 031 passes between its layers.
namespace ADODB
{
	/// <summary>An ADO connection; 031 only hands it on (shared between layers), it calls no member of it.</summary>
	public interface _Connection
	{
	}
}
