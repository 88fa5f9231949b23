/*
 * Holds one legacy record stored through DataModelBase's accessors. GOX_GeoObject_FK and
 * GOX_Record_REF are non-nullable Guids, the same type as GEOOBJ.GO_PK, while the table reference
 * and timestamp may be null.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
	public class GEOOBJX : DataModelBase
	{
		public Guid GOX_PK
		{
			get => GetPropertyValue<Guid>();
			set => SetPropertyValue(value);
		}


		public Guid GOX_GeoObject_FK
		{
			get => GetPropertyValue<Guid>();
			set => SetPropertyValue(value);
		}


		public Guid? GOX_TableDir_REF
		{
			get => GetPropertyValue<Guid?>();
			set => SetPropertyValue(value);
		}


		public Guid GOX_Record_REF
		{
			get => GetPropertyValue<Guid>();
			set => SetPropertyValue(value);
		}


		public DateTime? GOX_TimeStamp
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}
	}
}
