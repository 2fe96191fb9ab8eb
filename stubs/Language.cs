// Stand-in for the localization package: texts from Language.txt beside the program.
using System;
using System.IO;

public static class Language {

	public static string Get (string key, string sheet) {
		foreach (string line in File.ReadAllLines (AppContext.BaseDirectory + "Language.txt")) {
			string[] parts = line.Split ('\t');
			if (parts[0] == sheet && parts[1] == key) {
				return parts[2];
			}
		}
		return key;
	}
}
