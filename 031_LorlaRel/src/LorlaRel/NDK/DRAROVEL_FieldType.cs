namespace LorlaRel.NDK
{
	/// <summary>
	///   Attribute field type; the order matches the field-type combo of the attributes form (String, Number, Float, Boolean, Date).
	/// </summary>
	public enum DRAROVEL_FieldType
	{
		String,
		Number,
		Float,
		Boolean,
		Date
	}
}
