using System.IO;

namespace TORLATIX.ValvaRia.Database.TORLATIXCommon
{
	public static partial class Application
	{
		public static partial class Environment
		{
			/// <summary>
			/// The user database of the open project; null while no project is open.
			/// </summary>
			public static UserDatabase UserDatabase => WCProject.CurrentProject?.UserDatabase;

			/// <summary>
			/// The spiral laser program (ValvaRia.Spirallo2), installed in its own folder below the program root.
			/// </summary>
			public static string ValvaRiaSpiralloVxFullPath => Path.Combine(ProgramRoot, "ValvaRia.Spirallo2", "ValvaRia.Spirallo2.exe");

			/// <summary>
			/// The map viewer (ValvaRiaMapVX), installed in its own folder below the program root.
			/// </summary>
			public static string ValvaRiaMapVxFullPath => Path.Combine(ProgramRoot, "ValvaRiaMapVX", "ValvaRiaMapVX.exe");
		}
	}
}
