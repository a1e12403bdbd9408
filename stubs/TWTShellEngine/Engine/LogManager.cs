// Part of the stand-in for the legacy TWTShell engine: the program log, a text file beside the
// settings file.
using System;
using System.IO;
using System.Text;

namespace TWTShellEngine
{
    public static class LogManager
    {
        internal static string LogFile
        {
            get { return Path.Combine(Path.GetDirectoryName(Private.TWTShell_LocalIni.TWTShell_LocalIni_Get()), "TWTShell.log"); }
        }

        public static void LogException(Exception ex)
        {
            Log(ex.ToString());
        }

        internal static void Log(string text)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, text);
            Console.Error.WriteLine(line);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                File.AppendAllText(LogFile, line + Environment.NewLine, Encoding.UTF8);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
