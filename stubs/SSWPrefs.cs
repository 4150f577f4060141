// Stand-in for SSWPrefs (saved settings): whole numbers kept in a text file, one "key=value" a
// line, so that they last between runs. The file is $SSWPREFS_FILE when that is set, otherwise
// sswprefs.txt in the user's application-data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class SSWPrefs
{
	static string group = "";
	static Dictionary<string, int> values;

	static string FilePath
	{
		get
		{
			return Environment.GetEnvironmentVariable("SSWPREFS_FILE")
				?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "sswprefs.txt");
		}
	}

	/// <summary>Names the game's group of values and reads the file again.</summary>
	public static void Init(string key)
	{
		group = key + ".";
		values = null;
	}

	static Dictionary<string, int> Values()
	{
		if (values == null)
			values = File.Exists(FilePath)
				? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
				: new Dictionary<string, int>();
		return values;
	}

	/// <summary>0 when the value was never set.</summary>
	public static int GetInt(string name)
	{
		return Values().TryGetValue(group + name, out int value) ? value : 0;
	}

	public static void SetInt(string name, int value)
	{
		Values()[group + name] = value;
		string folder = Path.GetDirectoryName(Path.GetFullPath(FilePath));
		Directory.CreateDirectory(folder);
		File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
	}
}
