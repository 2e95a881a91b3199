using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Localized lines, one table a language in Resources/Localization/<language>.txt, one
/// "key=value" a line.
/// </summary>
public static class LocalizationManager
{
    static string _language;
    static Dictionary<string, string> table = new Dictionary<string, string>();
    static string folder
    { get { return Path.Combine(AppContext.BaseDirectory, "Resources", "Localization"); } }

    /// <summary>
    /// The codes of the shipped tables, sorted.
    /// </summary>
    public static string[] languages
    { get { return Directory.GetFiles(folder, "*.txt").Select(Path.GetFileNameWithoutExtension).OrderBy(l => l).ToArray(); } }

    /// <summary>
    /// Setting it loads that language's table; a language with no table leaves every key as is.
    /// </summary>
    public static string language
    {
        get { return _language; }
        set
        {
            _language = value;
            table.Clear();
            string path = Path.Combine(folder, value + ".txt");
            if (!File.Exists(path))
            {
                Debug.LogWarning("* no localization table for '" + value + "'");
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int k = line.IndexOf('=');
                if (k > 0)
                { table[line.Substring(0, k).Trim()] = line.Substring(k + 1).Trim(); }
            }
        }
    }

    public static string getLocalizedValue(string key)
    {
        string value;
        return table.TryGetValue(key, out value) ? value : key;
    }

    /// <summary>
    /// The system's UI language when a table ships for it, else "en".
    /// </summary>
    public static string getLocalLanguage()
    {
        string lang = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        return languages.Contains(lang) ? lang : "en";
    }
}
