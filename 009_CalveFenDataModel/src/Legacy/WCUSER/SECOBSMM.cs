/*
 * Holds one media record as typed properties that read and write values through DataModelBase's
 * GetPropertyValue and SetPropertyValue, keyed by each property's nameof string. The properties
 * are independent of each other and may be set in any order. The Guid members OMM_PK and
 * OMM_Observation_FK and the strings OMM_Type and OMM_Key are the only members declared without
 * '?'.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER;

/// NS-BW representation of the observation media
public class SECOBSMM : DataModelBase
{
	/// <inheritdoc/>
	public Guid OMM_PK
	{
		get => GetPropertyValue<Guid>(nameof(OMM_PK));
		set => SetPropertyValue(value, nameof(OMM_PK));
	}
	/// <inheritdoc/>
	public Guid OMM_Observation_FK
	{
		// OMM_Observation_FK has the same Guid type as OBS_PK on SECOBS.
		get => GetPropertyValue<Guid>(nameof(OMM_Observation_FK));
		set => SetPropertyValue(value, nameof(OMM_Observation_FK));
	}
	/// <inheritdoc/>
	public string OMM_Type
	{
		// OMM_Type and OMM_Key are declared string without '?'. Under nullable annotations this
		// marks them as expected to hold a value, unlike the optional string? members below.
		get => GetPropertyValue<string>(nameof(OMM_Type));
		set => SetPropertyValue(value, nameof(OMM_Type));
	}
	/// <inheritdoc/>
	public string OMM_Key
	{
		get => GetPropertyValue<string>(nameof(OMM_Key));
		set => SetPropertyValue(value, nameof(OMM_Key));
	}
	/// <inheritdoc/>
	public int? OMM_FileNo
	{
		// OMM_FileNo is an int? with no range or uniqueness check in this class.
		get => GetPropertyValue<int?>(nameof(OMM_FileNo));
		set => SetPropertyValue(value, nameof(OMM_FileNo));
	}
	/// <inheritdoc/>
	public Guid? OMM_HostDir_REF
	{
		get => GetPropertyValue<Guid?>(nameof(OMM_HostDir_REF));
		set => SetPropertyValue(value, nameof(OMM_HostDir_REF));
	}
	/// <inheritdoc/>
	public string? OMM_Player
	{
		get => GetPropertyValue<string?>(nameof(OMM_Player));
		set => SetPropertyValue(value, nameof(OMM_Player));
	}
	/// <inheritdoc/>
	public string? OMM_FilePath
	{
		// OMM_FilePath and OMM_FileName are stored as separate strings. Nothing here joins them or
		// checks that the file exists.
		get => GetPropertyValue<string?>(nameof(OMM_FilePath));
		set => SetPropertyValue(value, nameof(OMM_FilePath));
	}
	/// <inheritdoc/>
	public string? OMM_FileName
	{
		get => GetPropertyValue<string?>(nameof(OMM_FileName));
		set => SetPropertyValue(value, nameof(OMM_FileName));
	}
	/// <inheritdoc/>
	public string? OMM_FileType
	{
		get => GetPropertyValue<string?>(nameof(OMM_FileType));
		set => SetPropertyValue(value, nameof(OMM_FileType));
	}
	/// <inheritdoc/>
	public DateTime? OMM_CreationDate
	{
		get => GetPropertyValue<DateTime?>(nameof(OMM_CreationDate));
		set => SetPropertyValue(value, nameof(OMM_CreationDate));
	}
	/// <inheritdoc/>
	public string? OMM_TargetDisk
	{
		get => GetPropertyValue<string?>(nameof(OMM_TargetDisk));
		set => SetPropertyValue(value, nameof(OMM_TargetDisk));
	}
	/// <inheritdoc/>
	public string? OMM_TargetName
	{
		get => GetPropertyValue<string?>(nameof(OMM_TargetName));
		set => SetPropertyValue(value, nameof(OMM_TargetName));
	}
	/// <inheritdoc/>
	public string? OMM_ID
	{
		get => GetPropertyValue<string?>(nameof(OMM_ID));
		set => SetPropertyValue(value, nameof(OMM_ID));
	}
	/// <inheritdoc/>
	public int? OMM_SortOrder
	{
		get => GetPropertyValue<int?>(nameof(OMM_SortOrder));
		set => SetPropertyValue(value, nameof(OMM_SortOrder));
	}
	/// <inheritdoc/>
	public decimal? OMM_SysData
	{
		get => GetPropertyValue<decimal?>(nameof(OMM_SysData));
		set => SetPropertyValue(value, nameof(OMM_SysData));
	}
	/// <inheritdoc/>
	public DateTime? OMM_Deleted
	{
		// OMM_Deleted and OMM_TimeStamp are plain DateTime? values that no code in this class sets
		// automatically.
		get => GetPropertyValue<DateTime?>(nameof(OMM_Deleted));
		set => SetPropertyValue(value, nameof(OMM_Deleted));
	}
	/// <inheritdoc/>
	public DateTime? OMM_TimeStamp
	{
		get => GetPropertyValue<DateTime?>(nameof(OMM_TimeStamp));
		set => SetPropertyValue(value, nameof(OMM_TimeStamp));
	}
}
