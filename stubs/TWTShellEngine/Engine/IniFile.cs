// Part of the stand-in for the legacy TWTShell engine: reading and writing the ini files that hold
// the settings, the resource descriptions and the module files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TWTShellEngine.Private
{
    internal static class IniFile
    {
        /// <summary>
        /// Paths in the program use '\'; on this system they are turned into the native separator.
        /// </summary>
        internal static string FixPath(string path)
        {
            if (string.IsNullOrEmpty(path) || Path.DirectorySeparatorChar == '\\')
                return path;
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        internal static List<KeyValuePair<string, string>> ReadSection(string file, string section)
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
            string current = null;
            file = FixPath(file);
            if (!File.Exists(file))
                return result;
            foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = line.Substring(1, line.Length - 2).Trim();
                else if (current != null && string.Compare(current, section, true) == 0 && line.IndexOf('=') > 0 && !line.StartsWith(";"))
                    result.Add(new KeyValuePair<string, string>(line.Substring(0, line.IndexOf('=')).Trim(), line.Substring(line.IndexOf('=') + 1).Trim()));
            }
            return result;
        }

        internal static string Read(string file, string section, string key, string def)
        {
            foreach (KeyValuePair<string, string> pair in ReadSection(file, section))
                if (string.Compare(pair.Key, key, true) == 0)
                    return pair.Value;
            return def;
        }

        internal static void Write(string file, string section, string key, string value)
        {
            List<KeyValuePair<string, string>> pairs = ReadSection(file, section);
            int i = pairs.FindIndex(p => string.Compare(p.Key, key, true) == 0);
            if (i >= 0)
                pairs[i] = new KeyValuePair<string, string>(pairs[i].Key, value);
            else
                pairs.Add(new KeyValuePair<string, string>(key, value));
            WriteSection(file, section, pairs);
        }

        /// <summary>
        /// Replaces the whole section, keeping the rest of the file as it is.
        /// </summary>
        internal static void WriteSection(string file, string section, List<KeyValuePair<string, string>> pairs)
        {
            file = FixPath(file);
            List<string> lines = File.Exists(file) ? new List<string>(File.ReadAllLines(file, Encoding.UTF8)) : new List<string>();
            int start = lines.FindIndex(l => string.Compare(l.Trim(), "[" + section + "]", true) == 0);
            if (start < 0)
            {
                if (lines.Count > 0 && lines[lines.Count - 1].Trim().Length > 0)
                    lines.Add(string.Empty);
                lines.Add("[" + section + "]");
                start = lines.Count - 1;
            }
            int end = start + 1;
            while (end < lines.Count && !lines[end].Trim().StartsWith("["))
                end++;
            while (end > start + 1 && lines[end - 1].Trim().Length == 0)
                end--;
            lines.RemoveRange(start + 1, end - start - 1);
            lines.InsertRange(start + 1, pairs.ConvertAll(p => p.Key + "=" + p.Value));
            string dir = Path.GetDirectoryName(Path.GetFullPath(file));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(file, lines.ToArray(), new UTF8Encoding(false));
        }
    }
}
