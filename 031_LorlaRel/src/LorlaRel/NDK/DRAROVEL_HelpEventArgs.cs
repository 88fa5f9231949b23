using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Event arguments of a help request: the name of the help topic (usually the name of the
	///   dialog or control that asks, optionally with a "?detail=" part).
	/// </summary>
	public class DRAROVEL_HelpEventArgs : EventArgs
	{
		public DRAROVEL_HelpEventArgs( string _name )
		{
			Name = _name;
		}

		/// <summary>
		///   Name of the help topic.
		/// </summary>
		public string Name { get; }
	}
}
