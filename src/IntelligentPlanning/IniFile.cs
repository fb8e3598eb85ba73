using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace IntelligentPlanning
{
	/// <summary>
	/// Managed INI file in the manner of Get/WritePrivateProfileString: "[section]" headers,
	/// "key=value" lines, names compared without case, the first match wins.
	/// </summary>
	public class IniFile
	{
		private string path;

		public IniFile(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// A missing file or an I/O error gives "", the same result as an absent key.
		/// </summary>
		public string ReadValue(string section, string key)
		{
			try
			{
				if (!File.Exists(path))
					return "";
				bool inSection = false;
				foreach (string raw in File.ReadAllLines(path, Encoding.Default))
				{
					string line = raw.Trim();
					if (line.StartsWith("[") && line.EndsWith("]"))
					{
						inSection = Same(line.Substring(1, line.Length - 2), section);
						continue;
					}
					int eq = line.IndexOf('=');
					// eq > 0 skips lines without '=' and lines that start with it. Lines above the
					// first header never match.
					if (inSection && eq > 0 && Same(line.Substring(0, eq), key))
						return Unquote(line.Substring(eq + 1).Trim());
				}
			}
			catch (IOException)
			{
			}
			return "";
		}

		/// <summary>
		/// Replaces the first match in the first matching section. Otherwise it adds the key after
		/// the section's last non-blank line, or appends a new section.
		/// </summary>
		public void Writue(string section, string key, string value)
		{
			try
			{
				List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
				int insertAt = -1;
				bool inSection = false;
				for (int i = 0; i < lines.Count; i++)
				{
					string line = lines[i].Trim();
					if (line.StartsWith("[") && line.EndsWith("]"))
					{
						// Reaching the next header ends the search of the matched section.
						if (inSection)
							break;
						inSection = Same(line.Substring(1, line.Length - 2), section);
						if (inSection)
							insertAt = i + 1;
						continue;
					}
					int eq = line.IndexOf('=');
					if (inSection && eq > 0 && Same(line.Substring(0, eq), key))
					{
						lines[i] = key + "=" + value;
						// -2 marks the line as replaced, so nothing is inserted.
						insertAt = -2;
						break;
					}
					if (inSection && line != "")
						insertAt = i + 1;
				}
				if (insertAt == -1)
				{
					lines.Add("[" + section + "]");
					insertAt = lines.Count;
				}
				if (insertAt >= 0)
					lines.Insert(insertAt, key + "=" + value);
				// The file is read and written in the same Encoding.Default, so non-ASCII keys
				// come back unchanged.
				File.WriteAllLines(path, lines.ToArray(), Encoding.Default);
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		private static bool Same(string a, string b)
		{
			return string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
		}

		private static string Unquote(string value)
		{
			// "'a b'" yields a b. A lone quote character stays as it is.
			if (value.Length > 1 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
				return value.Substring(1, value.Length - 2);
			return value;
		}
	}
}
