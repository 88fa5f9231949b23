using System.IO;
using System.Runtime.CompilerServices;
using TORLATIX.Core.LOGIC;

namespace ValvaRia.Draw.Tests
{
    /// <summary>
    /// Points the program's data root at a fresh temporary folder before any test runs,
    /// removed when the run ends.
    /// </summary>
    internal static class TestRoot
    {
        public static string Folder { get; private set; }

        [ModuleInitializer]
        internal static void Initialize()
        {
            Folder = Path.Combine(Path.GetTempPath(), "ValvaRiaDraw.Tests-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            V9DataStructure.RootFolder = Folder;
            System.AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(Folder, true);
        }
    }
}
