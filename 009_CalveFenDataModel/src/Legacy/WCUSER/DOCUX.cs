/*
 * Holds one legacy record whose values are stored through DataModelBase's accessors. Unlike DOCU's
 * references, DX_Docu_FK and DX_Record_REF are non-nullable Guids. Only DX_TableDir_REF,
 * DX_Visibility and DX_TimeStamp can be null.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
	public class DOCUX : DataModelBase
	{
		public Guid DX_PK
		{
			get => GetPropertyValue<Guid>();
			set => SetPropertyValue(value);
		}


		public Guid DX_Docu_FK
		{
			get => GetPropertyValue<Guid>();
			set => SetPropertyValue(value);
		}


		public Guid? DX_TableDir_REF
		{
			get => GetPropertyValue<Guid?>();
			set => SetPropertyValue(value);
		}


		public Guid DX_Record_REF
		{
			get => GetPropertyValue<Guid>();
			set => SetPropertyValue(value);
		}


		public int? DX_Visibility
		{
			get => GetPropertyValue<int?>();
			set => SetPropertyValue(value);
		}


		public DateTime? DX_TimeStamp
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}
	}
}
