/*
 * Starts the shell executable: Main creates a named mutex, parses the command line into
 * CommandLineArguments and sets up the local ini file. It then either stops Internet Explorer
 * instances and exits, shows a selection dialog that edits the arguments, hands module, web or
 * report runs to a separate runner, or starts the host. The host path creates a new AppDomain,
 * creates TWTShellHost inside it through remoting and calls its Run. Run picks the admin form, the
 * form from TWTLicInstallerFactory, or the main form. The switch call in the finally block runs
 * after the host returns.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Remoting;

using TWTShellEngine.Private;
using WebATS = TWTShellEngine.Private.WebATS;

using System.IO;
using System.CodeDom.Compiler;
using Microsoft.CSharp;

using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;

using System.Runtime.InteropServices;





namespace TWTShell_EXE
{
    public static class Program
    {
        /// <summary>
        /// Win32 CreateMutexA imported with ANSI strings; Main calls it with no security attributes
        /// and no initial ownership.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "CreateMutexA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern Int32 CreateMutex(IntPtr lpMutexAttributes, bool bInitiaOwner, string lpName);

        #region private

        /// <summary>
        /// Collects the parser's error messages so Parse can show them all in one message box
        /// together with the usage text.
        /// </summary>
        private class CommandLineParserOutput
        {
            internal void ErrorReporter(string message)
            {
                output.AppendLine(message);
            }
            
            internal StringBuilder output = new StringBuilder();
        }
        #endregion

        internal class TWTShellHost : MarshalByRefObject
        {
            /// <summary>
            /// Static, so each AppDomain has its own instance; ProcessExtRes and Run use the one in
            /// the host domain.
            /// </summary>
            internal static readonly CLegacyUI m_LegacyUI = new CLegacyUI();

            /// <summary>
            /// Fields are filled by the Rsdn parser from the command line; because the class is a
            /// MarshalByRefObject, the host in the other AppDomain works through a proxy to the
            /// instance created in Main.
            /// </summary>
            internal class CommandLineArguments : MarshalByRefObject
            {
                /// <summary>
                /// module is the default argument: a value given without a switch name lands here,
                /// at most once.
                /// </summary>
                [Rsdn.CommandLine.DefaultArgument(Rsdn.CommandLine.ArgumentType.AtMostOnce)]
                public string module = string.Empty;

                public string run = string.Empty;
                public string selectex = string.Empty;
                public string DebugPassword = string.Empty;

                public bool select = false;
                public bool Debug = false;
                public bool SplashScreen = true;
                public bool demo = false;
                public bool config = false;
                public bool config_inrunshellmode = false;
                public string webats = string.Empty;
                public int moduleId = -1;
                public bool _webatsSave = false;
                public string config_inrunshellmode_view = string.Empty;
                public string twtreport = string.Empty;
                public string linkobj = string.Empty;
                public string _webatsStopIE = string.Empty;
                public string _webatsFrom = string.Empty;
                public string localini = string.Empty;

                public bool admin = false;

                public bool copy = false;

                public string extres = string.Empty;

                public int _HWND = 0;

                public string RDRParam = string.Empty;
                public string RDRCaption = string.Empty;
                public string appdata = string.Empty;
                public string twtwebatsrun = string.Empty;
                public string _EVENT = string.Empty;
                public string install_twtlicpack = string.Empty;

                public string __treescan = string.Empty;

                /// <summary>
                /// Returning null gives the remoted object an infinite lease, so the proxy used
                /// from the host domain does not expire.
                /// </summary>
                public override object InitializeLifetimeService()
                {
                    return null;
                }

                /// <summary>
                /// Turns a relative path into an absolute one against the current directory, and an
                /// empty or blank value throws ArgumentException. When throw_exception is false,
                /// any error returns the original untrimmed param instead, so "  " comes back as "
                /// ".
                /// </summary>
                private static string GetPathFromParam(string param, bool throw_exception = true)
                {
                    try
                    {
                        string p = param.Trim();

                        if (p.Length == 0)
                            throw new ArgumentException();

                        if (Path.IsPathRooted(p))
                            return p;

                        return Path.GetFullPath(p);
                    }
                    catch
                    {
                        if (throw_exception)
                            throw;

                        return param;
                    }
                }

      
          

                internal bool Parse(string[] args)
                {
                    try
                    {
                        CommandLineParserOutput output = new CommandLineParserOutput();

                        // On failure the parser has already reported its errors through
                        // output.ErrorReporter; they are shown with the usage text and Parse
                        // returns false, so Main exits.
                        if (!Rsdn.CommandLine.Parser.ParseArguments(args,
                                                 this,
                                                 output.ErrorReporter))
                        {
                            MessageBox.Show(
                                output.output.ToString() +
                                "\r\n\r\n---- Usage: ----\r\n\r\n" + Rsdn.CommandLine.Parser.ArgumentsUsage(typeof(CommandLineArguments)),
                                Application.ProductName);
                            return false;
                        }

                        // &quot; is decoded so that quotes can be carried inside these two values.
                        RDRCaption = RDRCaption.Replace("&quot;", "\"");
                        RDRParam = RDRParam.Replace("&quot;", "\"");

                        if (module.Length > 0)
                            module = GetPathFromParam(module, false);

                        // run overrides module: its resolved path replaces module and run is
                        // cleared, so later code only needs to check module.
                        if (run.Length > 0)
                        {
                            module = GetPathFromParam(run, false);
                            run = string.Empty;
                        }

                        if (twtreport.Length > 0)
                            this.twtreport = GetPathFromParam(twtreport, false);

                        // copy implies admin, so Run shows the admin form.
                        if (copy)
                            admin = true;

                        // Giving a DebugPassword switches Debug on.
                        if (DebugPassword.Length > 0)
                            Debug = true;

                        // extres and install_twtlicpack resolve with exceptions enabled, so an
                        // all-whitespace value fails the whole Parse through the catch below.
                        if (extres.Length > 0)
                            this.extres = GetPathFromParam(extres, true);

                        if (install_twtlicpack.Length > 0)
                            this.install_twtlicpack = GetPathFromParam(install_twtlicpack, true);

                        return true;
                    }
                    catch(Exception Ex)
                    {
                        MessageBox.Show(Ex.ToString(), "TWTShell_EXE cmdline Parse Error");
                        
                        return false;
                    }
                }

            }
            
            /// <summary>
            /// Set in Run inside the host AppDomain; ProcessExtRes reads it, so Run must assign it
            /// first.
            /// </summary>
            internal static CommandLineArguments m_CommandLineArguments
            {
                get;
                private set;
            }

            /// <summary>
            /// Returns null when no extres was given. If the ini file named by extres has the
            /// signature TWT_EXT_RES (case-insensitive) in section ExtRes, the path key is combined
            /// with the ini's folder by GoUpPath, and the name key defaults to that path. Otherwise
            /// the argument itself serves as both path and name. Either way the resource is
            /// registered with m_LegacyUI before returning.
            /// </summary>
            private frmMain.CExtResInfo ProcessExtRes()
            {
                if (m_CommandLineArguments.extres.Length == 0)
                    return null;

                frmMain.CExtResInfo extResInfo = new frmMain.CExtResInfo();

                if (string.Compare(TWTShellEngine.Private.TWTShellMinObject.GetIniSetting(m_CommandLineArguments.extres, "ExtRes", "signature"), "TWT_EXT_RES", true) == 0)
                {
                    string res_path = Path.GetDirectoryName(m_CommandLineArguments.extres);

                    extResInfo.m_Path = TWTShellEngine.Private.TWTShellMinObject.GoUpPath(res_path, TWTShellEngine.Private.TWTShellMinObject.GetIniSetting(m_CommandLineArguments.extres, "ExtRes", "path", res_path));
                    extResInfo.m_Name = TWTShellEngine.Private.TWTShellMinObject.GetIniSetting(m_CommandLineArguments.extres, "ExtRes", "name", extResInfo.m_Path);
                }
                else
                {
                    extResInfo.m_Path = m_CommandLineArguments.extres;
                    extResInfo.m_Name = m_CommandLineArguments.extres;
                }

                m_LegacyUI.AddExternalResource(extResInfo.m_Path, extResInfo.m_Name);

                return extResInfo;
            }


            internal void Run(CommandLineArguments args, CSplashScreen splashScreen)
            {
                try
                {
                    // Stored first because ProcessExtRes reads this static copy.
                    m_CommandLineArguments = args;

                    //          
                    // установить стили XP

                    Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled;
                    ToolStripManager.VisualStylesEnabled = false;
                    ToolStripManager.Renderer = new ToolStripProfessionalRenderer();

                    
                    // проверка драйвера видеоплаты

                    m_LegacyUI.CheckVideoDriver();


                    // ShowForm hands the form to the engine instance, while ShowTWTShellEXE runs
                    // it here with Application.Run.
                    bool ShowTWTShellEXE = false;
                    bool ShowForm = false;              // показывать ли, какую то форму 

                    Form form = null;
                    if (m_CommandLineArguments.admin)
                    {
                        ShowForm = true;
                        form = new frmAdmin();
                    }
                    else
                    if (m_CommandLineArguments.install_twtlicpack.Length > 0)
                    {
                        form = TWTShellEngine.Private.TWTLicPack.TWTLicInstallerFactory.GetInstallerForm(m_CommandLineArguments.install_twtlicpack);
                        form.StartPosition = FormStartPosition.CenterScreen;
                        ShowTWTShellEXE = true;     // показать здесь
                    }
                    else
                    {
                        ShowForm = true;
                        frmMain.CExtResInfo extResInfo = ProcessExtRes();
                        form = new frmMain(extResInfo);
                    }

                    // The engine instance receives the splash screen and the form and runs them;
                    // after it returns, the splash screen is disposed and Run ends.
                    if (ShowForm)
                    {
                        TWTShellInstanceBase.RunParams_t run_params = new TWTShellInstanceBase.RunParams_t();

                        run_params._SplashScreen = splashScreen;
                        run_params._TWTShellEXEForm = form;

                        TWTShellInstanceBase instance = TWTShellInstanceBase.CreateInstance();

                        // The start event name from _EVENT is set before instance.Run.
                        TWTShellMinObject.SwitchToTWTShellExe.SetStartEvent(m_CommandLineArguments._EVENT);

                        instance.Run(run_params);

                        try
                        {
                            splashScreen.Dispose();
                        }
                        catch { }
                        
                        return;
                    }

                    // Only the installer branch reaches this point, since the other two branches
                    // set ShowForm and return above.
                    try
                    {
                        splashScreen.Dispose();
                    }
                    catch { }

                    if (!ShowTWTShellEXE)
                    {
                        form.Show();
                        Application.Run();
                    }
                    else
                        Application.Run(form);
                }
                catch (Exception Ex)
                {
                    // Any failure is logged and then the process is killed, rather than the
                    // exception returning across the AppDomain boundary.
                    TWTShellEngine.LogManager.LogException(Ex);
                    Process.GetCurrentProcess().Kill();
                }

            }
        }


        /// <summary>
        /// No splash screen is shown when an _EVENT name is given. The host runs in a new AppDomain
        /// with TWTShellLibraryInitializer scoped around it. The finally block calls Switch with
        /// _HWND and _EVENT after the host's Run returns.
        /// </summary>
        private static void Run_TWTShell_EXE(TWTShellHost.CommandLineArguments commandLineArgs)
        {
            bool ShowSplashScreen = true;

            if (!string.IsNullOrEmpty(commandLineArgs._EVENT))
                ShowSplashScreen = false;

            using (CSplashScreen splashScreen = new CSplashScreen(ShowSplashScreen))
            {
                AppDomain hostDomain = null;
                try
                {
                    hostDomain = AppDomain.CreateDomain("TWTShell_Exe_Host_8021C42413BD");

                    using (new TWTShellLibraryInitializer(hostDomain))
                    {
                        // CreateInstanceAndUnwrap returns a proxy because TWTShellHost is a
                        // MarshalByRefObject, so Run and the statics it sets live in hostDomain.
                        TWTShellHost host = (TWTShellHost) hostDomain.CreateInstanceAndUnwrap(System.Reflection.Assembly.GetExecutingAssembly().FullName, typeof(TWTShellHost).FullName);

                        host.Run(commandLineArgs, splashScreen);
                    }
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.ToString());
                    Process.GetCurrentProcess().Kill();
                }
                finally
                {
                    TWTShellEngine.Private.TWTShellMinObject.SwitchToTWTShellExe.Switch(commandLineArgs._HWND, commandLineArgs._EVENT);
                }
            }
        }


        [STAThread]
        public static void Main(string[] args)
        {
            // The returned handle is discarded, so the named mutex exists until the process exits.
            CreateMutex(IntPtr.Zero, false, "TWTShellRunFlag_ECD882CCCC03");


            TWTShellHost.CommandLineArguments commandLineArgs = new TWTShellHost.CommandLineArguments();

            // Parse has already shown its own error message, so Main just returns.
            if (!commandLineArgs.Parse(args))
                return;

            // Runs before any branch, so each path below sees the local ini setting.
            TWTShell_LocalIni.InitLocalIni(commandLineArgs.localini);


            // дождаться завершения всех экземпляров Internet Explorer со всеми их дочерними процессами, запущенными из под TWTShell*.

            if (commandLineArgs._webatsStopIE.Length > 0)
            {
                WebATS.WebATSInternetExplorerStop wats = new WebATS.WebATSInternetExplorerStop();

                wats.TryAsyncInternetExplorerStop(commandLineArgs._webatsStopIE);
                wats.WaitAsyncInternetExplorerStop();

                return;
            }


            // A selectex value implies select.
            if (commandLineArgs.selectex.Length > 0)
                commandLineArgs.select = true;

            if (commandLineArgs.select)
            {
                // frmSelect edits commandLineArgs in place; any result other than OK ends Main.
                using (TWTShellDotNet51_EXE.frmSelect selform = new TWTShellDotNet51_EXE.frmSelect(commandLineArgs))
                {
                    if (selform.Display(commandLineArgs) != DialogResult.OK)
                        return;

                    // коммандную строку уже изменили
                }
            }


            
            // перехватываем запуск короткой модели

            if ((commandLineArgs.module.Length > 0) || (commandLineArgs.webats.Length > 0) || (commandLineArgs.twtwebatsrun.Length > 0) || (commandLineArgs.twtreport.Length > 0))
            {
                TWTShellDotNet51_EXE.TWTShellDotNet51.Run_TWTShellDotNet51_EXE(commandLineArgs);
            }
            else
            {
                Run_TWTShell_EXE(commandLineArgs);
            }
        }
    }
}
