// Part of the stand-in for the maker's users database: a report file (*.TWTReport), an ini with
// [Report] Module=<selection info of the module>, User= and the user's result lines.
using System.IO;
using System.Text;
using TWTShellEngine.Private;

namespace TWTShellEngine.DB
{
    public class TWTReport
    {
        public string File { get; private set; }
        public string Module { get; private set; }
        public string User { get; private set; }

        public TWTReport(string file)
        {
            File = file;
            Module = IniFile.Read(file, "Report", "Module", string.Empty);
            User = IniFile.Read(file, "Report", "User", string.Empty);
        }

        public string Text
        {
            get { return System.IO.File.ReadAllText(IniFile.FixPath(File), Encoding.UTF8); }
        }

        /// <summary>
        /// The folder of the report files: [DB] Folder of the settings, else Reports beside them.
        /// </summary>
        public static string Folder
        {
            get
            {
                string folder = IniFile.Read(TWTShell_LocalIni.TWTShell_LocalIni_Get(), "DB", "Folder", string.Empty);
                return IniFile.FixPath(folder.Length > 0 ? folder : Path.Combine(Path.GetDirectoryName(TWTShell_LocalIni.TWTShell_LocalIni_Get()), "Reports"));
            }
        }

        public static string[] List()
        {
            if (!Directory.Exists(Folder))
                return new string[0];
            string[] files = Directory.GetFiles(Folder, "*.TWTReport");
            System.Array.Sort(files, System.StringComparer.OrdinalIgnoreCase);
            return files;
        }
    }
}
