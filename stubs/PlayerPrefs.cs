// Plain stand-in for PreviewLabs' PlayerPrefs (not that library itself): values kept in a plain text
// save file, PlayerPrefs.txt in the working directory, one key=value a line, read at first use and
// written when flushed.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		private const string fileName = "PlayerPrefs.txt";
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(fileName))
					{
						foreach (string line in File.ReadAllLines(fileName).Where(l => l.Contains('=')))
							values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

		public static void Flush() { File.WriteAllLines(fileName, Values.Select(p => p.Key + "=" + p.Value)); }
	}
}
