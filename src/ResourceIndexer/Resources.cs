/*
 * Loads strings.json from the assembly's manifest resources on the first GetString call and keeps
 * the dictionary for later calls. It returns the text stored under the enum member's name, and a
 * name missing from the file throws KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Text.Json;
using ResourceIndexer.Generated;

namespace ResourceIndexer
{
    /// <summary>
    /// Reads the game's texts from strings.json, shipped inside the game's assembly.
    /// </summary>
    public static class Resources
    {
        private static Dictionary<string, string> strings;

        public static string GetString(R.String name)
        {
            if (strings == null)
            {
                using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("strings.json"))
                {
                    strings = JsonSerializer.Deserialize<Dictionary<string, string>>(stream);
                }
            }

            return strings[name.ToString()];
        }
    }
}
