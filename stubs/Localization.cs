// Stand-in for the localization add-on behind tk2dTextMesh.Key: LoadLanguageFile reads the game's
// texts for a language (src/Languages/<language>.txt, one `key=text` a line, built into the game).
using System.Collections.Generic;
using System.IO;

public enum Language { Vietnamese }

public static class LanguageManager
{
    static readonly Dictionary<string, string> texts = new Dictionary<string, string>();

    public static void LoadLanguageFile(Language language)
    {
        texts.Clear();
        Stream stream = typeof(LanguageManager).Assembly.GetManifestResourceStream("Languages." + language + ".txt");
        using (StreamReader reader = new StreamReader(stream))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int eq = line.IndexOf('=');
                if (eq > 0) texts[line.Substring(0, eq)] = line.Substring(eq + 1).Replace("\\n", "\n");
            }
        }
    }

    /// <summary>A key with no text shows as itself.</summary>
    internal static string GetText(string key) { string t; return texts.TryGetValue(key, out t) ? t : key; }
}
