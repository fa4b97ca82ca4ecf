/*
 * Launches the clipper executable with the input, output and boundary paths quoted as command-line
 * arguments.
 */
using System.IO;
using System.Text;
using System.Threading;
using Fog.Project.HE7Flooding2D;
using FOG.Project.HystemExtran7.FOG2DTools.Utilities;

namespace FOG.Project.HystemExtran7.FOG2DTools.LaserscanTools
{
	internal class ClipProcessStarter : ProcessStarter
	{
		private const string m_exeName = "Clipper2D.exe";

		private readonly string m_arguments;

		public ClipProcessStarter(string inputDirectoryPath, string outputDirectoryName,
			string boundaryFilePath)
		{
			string arguments = QuoteArgument(inputDirectoryPath) + " " + QuoteArgument(outputDirectoryName) + " " +
				QuoteArgument(boundaryFilePath) + " -pipe";
			// Any UI language other than German adds -lang=en.
			if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() != "de")
			{
				arguments += " -lang=en";
			}
			m_arguments = arguments;
		}

		/// <summary>
		/// Quotes a value by Windows command-line rules: backslashes before a quote are doubled and
		/// the quote is escaped, trailing backslashes are doubled before the closing quote, and
		/// others stay as they are. E.g. C:\dir\ becomes "C:\dir\\", a"b becomes "a\"b", and null
		/// becomes empty quotes.
		/// </summary>
		private static string QuoteArgument(string value)
		{
			var quoted = new StringBuilder("\"");
			int backslashes = 0;
			foreach (char character in value ?? "")
			{
				if (character == '\\')
				{
					backslashes++;
					continue;
				}
				quoted.Append('\\', character == '"' ? backslashes * 2 + 1 : backslashes);
				backslashes = 0;
				quoted.Append(character);
			}
			quoted.Append('\\', backslashes * 2);
			quoted.Append('"');
			return quoted.ToString();
		}

		public string MyExeNamePublic
		{
			get { return ExeName; }
		}

		protected override string ExeName
		{
			get
			{
				// An empty name is returned when no installation path is registered.
				string binFolder = RegistryTools.GetModelGeneratorInstallationPath();
				if (binFolder == null)
				{
					return "";
				}
				return Path.Combine(binFolder, m_exeName);
			}
		}

		public override EProcessType ProcessType
		{
			get { return EProcessType.Clipper; }
		}

		protected override string Arguments
		{
			get { return m_arguments; }
		}
	}
}
