/*
 * Holds one metadata record as five properties, each read and written through DataModelBase under
 * its own nameof key. None of them is declared nullable, and the member list matches SECOBS_MD
 * exactly.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER;

/// <summary>
/// NS-BW meta data of observation media
/// </summary>
public class SECOBSMM_MD : DataModelBase
{
	/// <inheritdoc/>
	public Guid MD_PK
	{
		get => GetPropertyValue<Guid>(nameof(MD_PK));
		set => SetPropertyValue(value, nameof(MD_PK));
	}
	/// <inheritdoc/>
	public Guid MD_Object_FK
	{
		get => GetPropertyValue<Guid>(nameof(MD_Object_FK));
		set => SetPropertyValue(value, nameof(MD_Object_FK));
	}
	/// <inheritdoc/>
	public int MD_Index
	{
		// MD_Index and MD_Type are plain int. This class applies no range check or uniqueness rule
		// to either value.
		get => GetPropertyValue<int>(nameof(MD_Index));
		set => SetPropertyValue(value, nameof(MD_Index));
	}
	/// <inheritdoc/>
	public int MD_Type
	{
		get => GetPropertyValue<int>(nameof(MD_Type));
		set => SetPropertyValue(value, nameof(MD_Type));
	}
	/// <inheritdoc/>
	public string MD_MetaData
	{
		// MD_MetaData is an unparsed string, and its content is not validated here.
		get => GetPropertyValue<string>(nameof(MD_MetaData));
		set => SetPropertyValue(value, nameof(MD_MetaData));
	}
}
