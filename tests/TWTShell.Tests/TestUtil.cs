using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TWTShellEngine.Private;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TWTShell.Tests
{
    /// <summary>
    /// A fresh folder with a settings file for one test; the settings are used as /localini gives
    /// them.
    /// </summary>
    internal sealed class TestEnv : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "twtshell-tests", Guid.NewGuid().ToString("N"));

        public TestEnv(string settings = "")
        {
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Ini, settings);
            TWTShell_LocalIni.InitLocalIni(Ini);
        }

        public string Ini => Path.Combine(Dir, "TWTShell.ini");

        public string Path_(params string[] parts) => Path.Combine(new[] { Dir }.Concat(parts).ToArray());

        public string Write(string relative, string text)
        {
            string file = Path_(relative.Split('/'));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
            return file;
        }

        /// <summary>
        /// A resource with two groups and three modules: brakes (Id 12), parking (config=1) in
        /// group Тормоза, cooling (doc.htm) in group Двигатель.
        /// </summary>
        public string Resource(string name = "ResA")
        {
            Write(name + "/infores.ini", "[infores]\nShowModNamesInStatusBar=1\n");
            Write(name + "/Тормоза/Brakes/brakes.RDR", "[Module]\nName=Тормозная система автомобиля\nId=12\n");
            Write(name + "/Тормоза/Parking/parking.RDR", "[Module]\nName=Стояночный тормоз\nconfig=1\n");
            Write(name + "/Двигатель/Cooling/cooling.ATS", "[Module]\nName=Система охлаждения\n");
            Write(name + "/Двигатель/Cooling/doc.htm", "<html></html>");
            return Path_(name);
        }

        public void Dispose()
        {
            TWTShell_LocalIni.InitLocalIni(string.Empty);
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Answers the next modal dialog from inside its message loop, as a user would.
    /// </summary>
    internal static class Ui
    {
        public static string LastText = string.Empty;

        public static void Answer(Action<Form> answer, int skip = 0)
        {
            Form start = Form.ActiveForm;
            Timer timer = new Timer { Interval = 50 };
            int ticks = 0;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (form == null || form == start)
                {
                    if (++ticks > 200) timer.Stop();
                    return;
                }
                timer.Stop();
                // Mono's message box draws its text itself and keeps it in a field.
                object message = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(form);
                LastText = form.Text + "\n" + message + "\n" + string.Join("\n", All(form).Select(c => c.Text));
                answer(form);
            };
            timer.Start();
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }
    }
}
