/*
 * Holds one record as typed properties: every getter and setter hands its value to the
 * DataModelBase store under a string key equal to the property's name.
 */
using System;

using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
	public class NODINSP_MD : DataModelBase
	{
		public Guid MD_PK
		{
			get { return GetPropertyValue<Guid>("MD_PK"); }
			set { SetPropertyValue(value,"MD_PK"); }
		}
		public Guid MD_Object_FK
		{
			get { return GetPropertyValue<Guid>("MD_Object_FK"); }
			set { SetPropertyValue(value,"MD_Object_FK"); }
		}
		/// <summary>
		/// Int32, not Int32?, like MD_Index, so these cannot be null; only MD_MetaData, a string,
		/// can be.
		/// </summary>
		public Int32 MD_Index
		{
			get { return GetPropertyValue<Int32>("MD_Index"); }
			set { SetPropertyValue(value,"MD_Index"); }
		}
		public Int32 MD_Type
		{
			get { return GetPropertyValue<Int32>("MD_Type"); }
			set { SetPropertyValue(value,"MD_Type"); }
		}
		public String MD_MetaData
		{
			get { return GetPropertyValue<String>("MD_MetaData"); }
			set { SetPropertyValue(value,"MD_MetaData"); }
		}
	}
}
