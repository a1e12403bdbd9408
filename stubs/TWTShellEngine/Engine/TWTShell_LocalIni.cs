// Part of the stand-in for the legacy TWTShell engine: which settings file this run uses.
using System;
using System.IO;

namespace TWTShellEngine.Private
{
    public static class TWTShell_LocalIni
    {
        internal const string c_DomainKey = "TWTShell_LocalIni";

        /// <summary>
        /// An empty name keeps the default settings file. The choice is kept in the application
        /// domain's data, so TWTShellLibraryInitializer can hand it to the host domain.
        /// </summary>
        public static void InitLocalIni(string localini)
        {
            AppDomain.CurrentDomain.SetData(c_DomainKey, string.IsNullOrEmpty(localini) ? null : Path.GetFullPath(IniFile.FixPath(localini)));
        }

        public static bool TWTShell_LocalIni_IsPredef()
        {
            return AppDomain.CurrentDomain.GetData(c_DomainKey) != null;
        }

        /// <summary>
        /// The settings file: the one given by /localini, else TWTShell\TWTShell.ini in the
        /// user's application data.
        /// </summary>
        public static string TWTShell_LocalIni_Get()
        {
            string localini = (string)AppDomain.CurrentDomain.GetData(c_DomainKey);
            if (localini != null)
                return localini;
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TWTShell"), "TWTShell.ini");
        }
    }

    /// <summary>
    /// Prepares a new application domain for the engine: it gets the settings file of this one.
    /// </summary>
    public sealed class TWTShellLibraryInitializer : IDisposable
    {
        public TWTShellLibraryInitializer(AppDomain domain)
        {
            domain.SetData(TWTShell_LocalIni.c_DomainKey, AppDomain.CurrentDomain.GetData(TWTShell_LocalIni.c_DomainKey));
        }

        public void Dispose()
        {
        }
    }
}
