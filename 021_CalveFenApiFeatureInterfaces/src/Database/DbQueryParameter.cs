using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.FeatureInterfaces.Database
{
	/// <summary>
	/// Database query value
	/// </summary>
	[ApiDataContract]
	public sealed class DbQueryParameter
	{
		/// <summary>
		/// Parameter name
		/// </summary>
		[ApiDataMember(1)] public string Name { get; set; } = null!;

		/// <summary>
		/// Parameter value
		/// </summary>
		[ApiDataMember(2)] public DbValue Value { get; set; } = new DbValue();
	}
}
