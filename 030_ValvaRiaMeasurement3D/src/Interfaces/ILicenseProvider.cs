/*
 * Answers whether a licence covers a feature identified by its number.
 */
namespace ValvaRia.Measurement3D.Interfaces
{
	public interface ILicenseProvider
	{

		bool HasLicenseFor(int featureNumber);

	}
}
