/*
 * Runs the license check program's entry point in-process with command-line arguments. It checks
 * the exit code, the text written to the result file and a line in the diagnostics log. Each test
 * instance has its own temporary folder for the result and license files, and Dispose removes it.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace ValvaRia.LicenseCheck.Tests
{
	/// <summary>Runs ValvaRiaLicCheck's Main in-process, as the installer starts it, against the refusing TORLATIX.Net stand-in.</summary>
	public class LicenseCheckProgramTests : IDisposable
	{
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "lic006-" + Guid.NewGuid().ToString("N"));

		public LicenseCheckProgramTests() => Directory.CreateDirectory(_dir);

		public void Dispose() => Directory.Delete(_dir, true);

		/// <summary>
		/// Loads the assembly by name and passes the argument array as Main's single parameter; the
		/// cast expects Main to return an int.
		/// </summary>
		private static int Run(params string[] args) =>
			(int)Assembly.Load("ValvaRiaLicCheck").EntryPoint.Invoke(null, new object[] { args });

		private string ResultPath => Path.Combine(_dir, "result.txt");

		[Fact]
		public void Check_FindsNoLicense()
		{
			// With no license present, --check exits with 1 and writes the reason word to the
			// result file.
			Assert.Equal(1, Run("--check", "--result-file", ResultPath));
			Assert.Equal("NoLicense", File.ReadAllText(ResultPath));
		}

		[Fact]
		public void Code_IsRefusedWithMappedMessage_AndNoCodeLineWithoutAPreviousLicence()
		{
			// The code is given with surrounding spaces, and the test expects the refusal message,
			// not an argument error.
			Assert.Equal(1, Run("--code", " ABCD-EFGH-IJKL-MNOP ", "--alias", "bench", "--version", "9.1", "--result-file", ResultPath));
			Assert.Equal("Activation code is not valid or license does not exist.", File.ReadAllText(ResultPath));
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void File_IsRefused(bool exists)
		{
			var lic = Path.Combine(_dir, "license.lic");
			// A missing file and an existing license file are both refused, and the message names
			// the file.
			if (exists)
				File.WriteAllText(lic, "<License><Key>FULL</Key><Modules>Subscription2026</Modules></License>");
			Assert.Equal(1, Run("--file", lic, "--result-file", ResultPath));
			var text = File.ReadAllText(ResultPath);
			Assert.NotEqual("OK", text);
			Assert.Contains("license.lic", text);
		}

		[Theory]
		[InlineData("Missing arguments. Use --check, --code <code>, or --file <path.lic>")]
		[InlineData("Missing arguments. Use --check, --code <code>, or --file <path.lic>", "--code")]
		[InlineData("Missing value for code", "--code", "  ")]
		[InlineData("Missing value for file", "--check", "--file", "")]
		public void BadArguments_GiveMessageAndExit1(string expected, params string[] args)
		{
			// --result-file goes first: a trailing value flag would take it as its value.
			var all = new string[args.Length + 2];
			all[0] = "--result-file";
			all[1] = ResultPath;
			args.CopyTo(all, 2);
			Assert.Equal(1, Run(all));
			Assert.Equal(expected, File.ReadAllText(ResultPath));
		}

		[Fact]
		public void DiagnosticsLog_RecordsTheRun()
		{
			var marker = "marker-" + Guid.NewGuid().ToString("N");
			// No result file is given here. The marker makes the log line unique to this run,
			// since the log file is shared across runs.
			Run("--check", "--alias", marker);
			var log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
				"TORLATIX", "Common", "Logs", "ValvaRiaLicenseCheck-diagnostics.log");
			// The Args line shows the arguments joined by single spaces.
			Assert.Contains("Args            : --check --alias " + marker, File.ReadAllText(log));
		}
	}
}
