// Part of the stand-in for the legacy TWTSHELM controls: the scanned module tree of a resource
// (a folder, or the TOC of a WebATS resource) and the map of its modules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace TWTShellEngine.Private.TWTSHELM
{
    /// <summary>
    /// The modules of the open resource, by selection info, and the resource's display name.
    /// </summary>
    public class ModulesTreeModulesMap
    {
        private readonly Dictionary<string, string> m_Modules = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string ResourceName { get; private set; } = string.Empty;

        public void SetResourceName(string name)
        {
            ResourceName = name;
        }

        internal void Clear()
        {
            m_Modules.Clear();
        }

        internal void Add(string selectionInfo, string caption)
        {
            m_Modules[ModulePath(selectionInfo)] = caption;
        }

        /// <summary>
        /// The module's caption, or null when the module is not in this resource.
        /// </summary>
        internal string Find(string selectionInfo)
        {
            string caption;
            return m_Modules.TryGetValue(ModulePath(selectionInfo), out caption) ? caption : null;
        }

        private static string ModulePath(string selectionInfo)
        {
            return TWTShellMinObject.GetTWTX().ExtractPath(selectionInfo).TrimEnd('/').Replace('/', '\\').ToLowerInvariant();
        }
    }

    /// <summary>
    /// Filled in by a fast rescan that only updates a tree; this stand-in always scans in full.
    /// </summary>
    public class CTWTFastScanUpdateInfo
    {
    }

    /// <summary>
    /// A group or a module. A module's selection info is its path relative to the resource, '/',
    /// its group number; infoBits bit 0 means it has a configuration, bit 1 a doc.htm.
    /// </summary>
    internal class ModuleItem
    {
        internal string Caption;
        internal bool IsGroup;
        internal string FileName = string.Empty;
        internal string RelPath = string.Empty;
        internal int Group;
        internal int ModuleId = -1;
        internal int InfoBits;
        internal ModuleItem Parent;
        internal readonly List<ModuleItem> Children = new List<ModuleItem>();

        internal string SelectionInfo
        {
            get { return IsGroup ? RelPath : RelPath + "/" + Group; }
        }

        internal IEnumerable<ModuleItem> All()
        {
            yield return this;
            foreach (ModuleItem child in Children)
                foreach (ModuleItem item in child.All())
                    yield return item;
        }

        private ModuleItem Add(ModuleItem child)
        {
            child.Parent = this;
            Children.Add(child);
            return child;
        }

        internal static bool IsModuleFile(string file)
        {
            string ext = Path.GetExtension(file).ToUpperInvariant();
            return ext == ".RDR" || ext == ".ATS";
        }

        internal static ModuleItem ReadModule(string file, string relPath, int group)
        {
            ModuleItem item = new ModuleItem();
            item.FileName = file;
            item.RelPath = relPath;
            item.Group = group;
            item.Caption = IniFile.Read(file, "Module", "Name", Path.GetFileNameWithoutExtension(file));
            int id;
            if (int.TryParse(IniFile.Read(file, "Module", "Id", string.Empty), out id))
                item.ModuleId = id;
            if (TWTShellMinObject.StringToBool(IniFile.Read(file, "Module", "config", string.Empty), false))
                item.InfoBits |= 1;
            if (File.Exists(Path.Combine(Path.GetDirectoryName(file), "doc.htm")))
                item.InfoBits |= 2;
            return item;
        }

        /// <summary>
        /// Module files in a folder are modules; a folder holding none is a group when modules lie
        /// below it. Groups are numbered from 1 in scan order.
        /// </summary>
        internal static ModuleItem ScanFolder(string path, string caption)
        {
            ModuleItem root = new ModuleItem { Caption = caption, IsGroup = true };
            string dir = IniFile.FixPath(path);
            int groups = 0;
            if (Directory.Exists(dir))
            {
                root.AddModules(dir, dir, 0);
                root.ScanGroups(dir, dir, 0, ref groups);
            }
            return root;
        }

        private void AddModules(string dir, string root, int group)
        {
            foreach (string file in Sorted(Directory.GetFiles(dir)))
                if (IsModuleFile(file))
                    Add(ReadModule(file, Relative(root, file), group));
        }

        private void ScanGroups(string dir, string root, int group, ref int groups)
        {
            foreach (string sub in Sorted(Directory.GetDirectories(dir)))
            {
                if (Array.Exists(Directory.GetFiles(sub), IsModuleFile))
                {
                    AddModules(sub, root, group);
                    continue;
                }
                ModuleItem item = new ModuleItem { Caption = Path.GetFileName(sub), IsGroup = true, Group = ++groups };
                item.RelPath = Relative(root, sub) + "\\";
                item.ScanGroups(sub, root, item.Group, ref groups);
                if (item.Children.Count > 0)
                    Add(item);
                else
                    groups--;
            }
        }

        /// <summary>
        /// path relative to the resource folder root, '\' separated.
        /// </summary>
        private static string Relative(string root, string path)
        {
            return path.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '\\');
        }

        private static string[] Sorted(string[] names)
        {
            Array.Sort(names, StringComparer.OrdinalIgnoreCase);
            return names;
        }

        /// <summary>
        /// A WebATS table of contents: &lt;toc name=&gt; with nested &lt;group caption=&gt; and
        /// &lt;module caption= manifest= id=&gt; (config="1" and doc="1" set the info bits).
        /// </summary>
        internal static ModuleItem FromTOC(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            ModuleItem root = new ModuleItem { Caption = doc.DocumentElement.GetAttribute("name"), IsGroup = true };
            int groups = 0;
            root.AddTOC(doc.DocumentElement, ref groups);
            return root;
        }

        private void AddTOC(XmlElement element, ref int groups)
        {
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null)
                    continue;
                if (child.Name == "group")
                {
                    ModuleItem item = Add(new ModuleItem { Caption = child.GetAttribute("caption"), IsGroup = true, Group = ++groups });
                    item.RelPath = "group" + item.Group + "\\";
                    item.AddTOC(child, ref groups);
                }
                else if (child.Name == "module")
                {
                    ModuleItem item = Add(new ModuleItem { Caption = child.GetAttribute("caption"), Group = Group });
                    item.FileName = item.RelPath = child.GetAttribute("manifest");
                    int id;
                    if (int.TryParse(child.GetAttribute("id"), out id))
                        item.ModuleId = id;
                    if (child.GetAttribute("config") == "1")
                        item.InfoBits |= 1;
                    if (child.GetAttribute("doc") == "1")
                        item.InfoBits |= 2;
                }
            }
        }
    }
}
