using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TWTShell_EXE;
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
        /// An executable shell script with the command.
        /// </summary>
        public string Script(string relative, string command)
        {
            string file = Write(relative, "#!/bin/sh\n" + command + "\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + file + "\"").WaitForExit();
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

        /// <summary>
        /// The main window on the module tree of ResA, the only resource of the list.
        /// </summary>
        public frmMain OpenResource()
        {
            File.AppendAllText(Ini, "[InfoRes]\nResA=" + Resource() + "\n[DB]\nFolder=" + Path_("DB") + "\n");
            Ui.Args();
            frmMain form = new frmMain(null);
            form.Show();
            Application.DoEvents();
            Ui.Call(form, "DoNext");
            return form;
        }

        /// <summary>
        /// The command lines of the shells started, read back from the log. The started shells
        /// get no display, so they end at once; they are waited for (they name the settings file).
        /// </summary>
        public List<string> Started(Action start)
        {
            string display = Environment.GetEnvironmentVariable("DISPLAY"), log = Path_("TWTShell.log");
            Environment.SetEnvironmentVariable("DISPLAY", null);
            try { start(); }
            finally { Environment.SetEnvironmentVariable("DISPLAY", display); }
            // A shell that started one ends by Application.Exit; its quit message is taken here.
            Application.DoEvents();
            for (int i = 0; i < 200 && Directory.GetDirectories("/proc").Any(d => ReadText(d + "/cmdline").Contains(Ini)); i++)
                System.Threading.Thread.Sleep(50);
            return ReadText(log).Split('\n').Where(l => l.Contains(" Run: "))
                .Select(l => l.Substring(l.IndexOf("TWTShell_EXE.exe") + 18).TrimEnd('\r')).ToList();
        }

        private static string ReadText(string file)
        {
            try { return File.ReadAllText(file); }
            catch (IOException) { return string.Empty; }
        }

        public void Dispose()
        {
            TWTShell_LocalIni.InitLocalIni(string.Empty);
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Works the windows as a user would: answers the next modal dialog from inside its message
    /// loop, selects tree items, calls private handlers.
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
                object message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
                LastText = form.Text + "\n" + message + "\n" + string.Join("\n", All(form).Select(c => c.Text));
                answer(form);
            };
            timer.Start();
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        public static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in Nodes(node.Nodes)) yield return child;
            }
        }

        /// <summary>
        /// Selects the node with the text in the tree, or in any tree inside the control.
        /// </summary>
        public static void Select(Control view, string text)
        {
            TreeNode node = All(view).Concat(new[] { view }).OfType<TreeView>().SelectMany(t => Nodes(t.Nodes)).First(n => n.Text == text);
            node.TreeView.SelectedNode = node;
        }

        public static readonly Action<Form> Close = f => f.Close();

        public static readonly Action<Form> Accept = f => ((Button)f.AcceptButton).PerformClick();

        public static Action<Form> Type(string text)
        {
            return f => { All(f).OfType<TextBox>().First().Text = text; Accept(f); };
        }

        public static Action<Form> Click(string button)
        {
            return f => All(f).OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        /// <summary>
        /// Answers the next dialogs, one step each, in the order they come.
        /// </summary>
        public static void Chain(params Action<Form>[] steps)
        {
            if (steps.Length > 0)
                Answer(f => { Chain(steps.Skip(1).ToArray()); steps[0](f); });
        }

        /// <summary>
        /// The command line the program was started with, as Program.TWTShellHost.Run keeps it.
        /// </summary>
        public static void Args(params string[] args)
        {
            typeof(Program.TWTShellHost).GetProperty("m_CommandLineArguments", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, RunTests.Parse(args));
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args.Length > 0 ? args : null);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }
    }
}
