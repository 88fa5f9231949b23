/*
 * Holds one legacy document record as a flat set of typed properties with no backing fields. Every
 * getter and setter goes through DataModelBase's GetPropertyValue and SetPropertyValue, so the
 * values, and whatever the base does on a set, live in the base class, and no property name is
 * passed to these calls. DOC_PK is the only Guid that cannot be null. The other Guid, DateTime,
 * int and decimal properties are nullable, so consumers must handle missing values. DOC_Preview
 * carries raw bytes, and nothing here checks the length or format of the text fields.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
	public class DOCU : DataModelBase
	{
		public Guid DOC_PK
		{
			get => GetPropertyValue<Guid>();
			set => SetPropertyValue(value);
		}


		public Guid? DOC_TableDir_REF
		{
			get => GetPropertyValue<Guid?>();
			set => SetPropertyValue(value);
		}


		public Guid? DOC_Record_REF
		{
			get => GetPropertyValue<Guid?>();
			set => SetPropertyValue(value);
		}


		public string DOC_Type
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string DOC_Version
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string DOC_Key
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string DOC_Description
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public Guid? DOC_HostDir_REF
		{
			get => GetPropertyValue<Guid?>();
			set => SetPropertyValue(value);
		}


		public string DOC_FilePath
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string DOC_FileName
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string DOC_FileType
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string DOC_Source
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string DOC_Process
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		/// <summary>
		/// Creation date and creation time are two separate DateTime? properties. Either can be set
		/// without the other, so anything that combines them must handle one being null.
		/// </summary>
		public DateTime? DOC_CreationDate
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}


		public DateTime? DOC_CreationTime
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}


		public string DOC_Creator
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string DOC_State
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public int? DOC_TestJournal
		{
			get => GetPropertyValue<int?>();
			set => SetPropertyValue(value);
		}


		public string DOC_MetaData
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public byte[] DOC_Preview
		{
			get => GetPropertyValue<byte[]>();
			set => SetPropertyValue(value);
		}


		public string DOC_Memo
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string DOC_Foreign_REF
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public int? DOC_SortOrder
		{
			get => GetPropertyValue<int?>();
			set => SetPropertyValue(value);
		}


		public decimal? DOC_SysData
		{
			get => GetPropertyValue<decimal?>();
			set => SetPropertyValue(value);
		}


		/// <summary>
		/// This is a DateTime? rather than a bool, so tests on it go through HasValue or a null
		/// check.
		/// </summary>
		public DateTime? DOC_Deleted
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}


		public DateTime? DOC_TimeStamp
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}
	}
}
