// Part of the stand-in for the legacy TWTSHELM controls: the list of information resources, kept
// in the [InfoRes] section of the settings file (name=path), plus the external resources added for
// this run.
using System;
using System.Collections.Generic;
using System.IO;

namespace TWTShellEngine.Private.TWTSHELM
{
    internal class InfoRes
    {
        internal string Name;
        internal string Path;

        internal bool IsUrl
        {
            get
            {
                return Path.StartsWith("http:", StringComparison.OrdinalIgnoreCase) || Path.StartsWith("https:", StringComparison.OrdinalIgnoreCase) ||
                    Path.StartsWith("file:", StringComparison.OrdinalIgnoreCase);
            }
        }

        internal bool Exists
        {
            get { return IsUrl || Directory.Exists(IniFile.FixPath(Path)); }
        }

        /// <summary>
        /// A resource on a CD carries CDVersion above 0 in its infores.ini.
        /// </summary>
        internal int CDVersion
        {
            get
            {
                int version;
                return !IsUrl && int.TryParse(IniFile.Read(System.IO.Path.Combine(IniFile.FixPath(Path), "infores.ini"), "infores", "CDVersion", "0"), out version) ? version : 0;
            }
        }
    }

    internal static class InfoResList
    {
        private static readonly List<InfoRes> m_External = new List<InfoRes>();

        /// <summary>
        /// The external resource added last; the resource tree selects it on its next scan.
        /// </summary>
        internal static string NewExternal;

        internal static void AddExternal(string path, string name)
        {
            m_External.Add(new InfoRes { Name = name, Path = path });
            NewExternal = name;
        }

        internal static List<InfoRes> Load()
        {
            List<InfoRes> list = Saved().ConvertAll(p => new InfoRes { Name = p.Key, Path = p.Value });
            list.AddRange(m_External);
            return list;
        }

        internal static List<KeyValuePair<string, string>> Saved()
        {
            return IniFile.ReadSection(TWTShell_LocalIni.TWTShell_LocalIni_Get(), "InfoRes");
        }

        internal static void Save(List<KeyValuePair<string, string>> list)
        {
            IniFile.WriteSection(TWTShell_LocalIni.TWTShell_LocalIni_Get(), "InfoRes", list);
        }

        internal static void Add(string name, string path)
        {
            IniFile.Write(TWTShell_LocalIni.TWTShell_LocalIni_Get(), "InfoRes", name, path);
        }
    }
}
