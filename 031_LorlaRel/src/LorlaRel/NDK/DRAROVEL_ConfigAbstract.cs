namespace LorlaRel.NDK
{
	/// <summary>
	///   Storage format of a configuration.
	/// </summary>
	public enum DRAROVEL_ConfigFormat
	{
		Ini,
		Xml
	}

	/// <summary>
	///   Base of the configuration stores (a layer's side file, a project file): named values
	///   kept in sections, read and written in the section currently selected.
	/// </summary>
	public abstract class DRAROVEL_ConfigAbstract : DRAROVEL_ObjectDisposable
	{
		/// <summary>
		///   Path of the file behind the configuration; empty for one kept in memory only.
		/// </summary>
		public string Path { get; protected set; }

		/// <summary>
		///   Storage format of the configuration.
		/// </summary>
		public abstract DRAROVEL_ConfigFormat ConfigFormat { get; }

		/// <summary>
		///   Section read and written.
		/// </summary>
		public abstract string Section { get; set; }

		/// <summary>
		///   Reads a value of the current section; _default when the value is not set.
		/// </summary>
		public abstract string ReadString( string _name, string _default );

		/// <summary>
		///   Writes a value into the current section.
		/// </summary>
		public abstract void WriteString( string _name, string _value );

		/// <summary>
		///   Writes a value into the current section; a value equal to _default is not stored
		///   (an earlier one is removed), since reading gives the default anyway.
		/// </summary>
		public abstract void WriteString( string _name, string _value, string _default );
	}
}
