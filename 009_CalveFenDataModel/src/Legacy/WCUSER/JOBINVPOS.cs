/*
 * Defines a second record type built the same way: each getter calls GetPropertyValue<T>() with
 * its declared type and each setter forwards to SetPropertyValue, leaving storage to
 * DataModelBase. POS_PK and POS_JobInvoice_FK are the only non-nullable members; the rest are
 * strings or nullable types. POS_JobInvoice_FK has the same Guid type as JOBINVOICE.JI_PK, so the
 * two can be matched by equality, though neither class enforces that link. Quantities, prices,
 * discounts and totals sit in separate slots with no calculation between them.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
	public class JOBINVPOS: DataModelBase
	{
		public Guid POS_PK
		{ 
			get { return GetPropertyValue<Guid>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// There is no navigation property, so finding the matching JOBINVOICE means comparing this
		/// value with JI_PK in calling code.
		/// </summary>
		public Guid POS_JobInvoice_FK
		{ 
			get { return GetPropertyValue<Guid>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Nullable like the many *_REF members that follow; each can be null on its own,
		/// independently of the others.
		/// </summary>
		public Guid? POS_InvPos_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_Type
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// No range check, so negative or very large levels are accepted as given.
		/// </summary>
		public int? POS_Level
		{ 
			get { return GetPropertyValue<int?>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_Position
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_ProductGroup
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_RehabGroup
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? POS_MethodGroup_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? POS_SingleMethod_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? POS_CostPos_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_ItemNo
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_Text1
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_Text2
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_Text3
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// The numbered quantity, price and total slots are independent. Setting POS_Quantity1 to 2
		/// and POS_Price1 to 5 leaves POS_Total1 at whatever was last assigned rather than 10, so
		/// callers compute and set totals themselves.
		/// </summary>
		public decimal? POS_Quantity1
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_Quantity2
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_Quantity3
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_Unit
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_Price1
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_Price2
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_Price3
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Two discount values here, against three groups on JOBINVOICE; neither is applied to any
		/// total by this class.
		/// </summary>
		public decimal? POS_Discount1
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_Discount2
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Stored per record and never compared with JOBINVOICE.JI_VATRate, so records can carry
		/// rates that differ from each other and from the JOBINVOICE value.
		/// </summary>
		public decimal? POS_VATRate
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_Total1
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_Total2
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_Total3
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// POS_Offers, POS_ReportsTo and POS_IsCharged are bool?, so a test with == true treats
		/// null the same as false.
		/// </summary>
		public bool? POS_Offers
		{ 
			get { return GetPropertyValue<bool?>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Formulas and their result are plain strings and nothing evaluates them, so
		/// POS_FormulaResult stays as set when POS_Formula1 or POS_Formula2 change.
		/// </summary>
		public string POS_Formula1
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_Formula2
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_FormulaResult
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public bool? POS_ReportsTo
		{ 
			get { return GetPropertyValue<bool?>(); }
			set { SetPropertyValue(value); } 
		}

		public bool? POS_IsCharged
		{ 
			get { return GetPropertyValue<bool?>(); }
			set { SetPropertyValue(value); } 
		}

		public int? POS_Priority
		{ 
			get { return GetPropertyValue<int?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_WaterConsumption
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_ElectricConsumption
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? POS_JobPos_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? POS_Report_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? POS_RepPos_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_ObjectType
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_Object
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_Profile
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_Size1
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_Size2
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		public string POS_Material
		{ 
			get { return GetPropertyValue<string>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_Distance
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Both clock positions are int? with no bounds enforced, so zero, negative or any other
		/// int is stored as given.
		/// </summary>
		public int? POS_ClockPos1
		{ 
			get { return GetPropertyValue<int?>(); }
			set { SetPropertyValue(value); } 
		}

		public int? POS_ClockPos2
		{ 
			get { return GetPropertyValue<int?>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Kept as a raw int? with no conversion to a colour type; how its bits are read is up to
		/// the consuming code.
		/// </summary>
		public int? POS_Color
		{ 
			get { return GetPropertyValue<int?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? POS_Object_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? POS_Operator_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? POS_Present_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? POS_Equipment_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		public Guid? POS_Camera_REF
		{ 
			get { return GetPropertyValue<Guid?>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// As on JOBINVOICE, null sort values order before numbers under LINQ OrderBy on int?.
		/// </summary>
		public int? POS_SortOrder
		{ 
			get { return GetPropertyValue<int?>(); }
			set { SetPropertyValue(value); } 
		}

		public decimal? POS_SysData
		{ 
			get { return GetPropertyValue<decimal?>(); }
			set { SetPropertyValue(value); } 
		}

		/// <summary>
		/// Both this date and POS_TimeStamp are nullable with public setters; neither is filled in
		/// automatically by this class.
		/// </summary>
		public DateTime? POS_Deleted
		{ 
			get { return GetPropertyValue<DateTime?>(); }
			set { SetPropertyValue(value); } 
		}

		public DateTime? POS_TimeStamp
		{ 
			get { return GetPropertyValue<DateTime?>(); }
			set { SetPropertyValue(value); } 
		}

	}
}
