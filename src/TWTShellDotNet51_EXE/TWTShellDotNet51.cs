using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TWTShell_EXE;
using TWTShellEngine;
using TWTShellEngine.Private;
using TWTShellEngine.Private.DB;
using TWTShellEngine.Private.ModelRunner;
using TWTShellEngine.Private.WebATS;

namespace TWTShellDotNet51_EXE
{
	/// <summary>
	/// The short-model launcher: runs one module (/module, the positional module, /run), a WebATS
	/// address (/webats, /twtwebatsrun) or shows a report (/twtreport), without the main window.
	/// </summary>
	internal static class TWTShellDotNet51
	{
		internal const string c_WebATSPrefix = "twtshell-webats-url2://cmd.manifest.group.ver.rev.uuid/";

		internal static void Run_TWTShellDotNet51_EXE(Program.TWTShellHost.CommandLineArguments args)
		{
			try
			{
				if (args.twtreport.Length > 0)
				{
					DBForTWTShellExe.ShowReport(null, args.twtreport);
					return;
				}

				if (args.twtwebatsrun.Length > 0)
				{
					args.webats = ReadWebATSFile(args.twtwebatsrun);
				}

				if (args.webats.Length > 0)
				{
					RunWebATS(args);
				}
				else
				{
					RunModule(args, args.module);
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
				MessageBox.Show(ex.Message, "ТВТ Shell", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The switches handed on to the model runner, as they were given.
		/// </summary>
		internal static string RunnerSwitches(Program.TWTShellHost.CommandLineArguments args)
		{
			StringBuilder s = new StringBuilder();
			if (args.config)
				s.Append(" /config");
			if (args.appdata.Length > 0)
				s.AppendFormat(" /appdata:\"{0}\"", args.appdata);
			if (args.moduleId >= 0)
				s.Append(" /moduleId:" + args.moduleId);
			if (args.RDRParam.Length > 0)
				s.AppendFormat(" /RDRParam:\"{0}\"", args.RDRParam);
			if (args.RDRCaption.Length > 0)
				s.AppendFormat(" /RDRCaption:\"{0}\"", args.RDRCaption);
			if (args.demo)
				s.Append(" /demo");
			return s.ToString().Trim();
		}

		/// <summary>
		/// module is a module file, or "file|group". Caption and id come from the file's [Module]
		/// section unless /RDRCaption or /moduleId give them.
		/// </summary>
		internal static void RunModule(Program.TWTShellHost.CommandLineArguments args, string module)
		{
			string file = module;
			string group = string.Empty;
			int bar = module.LastIndexOf('|');
			if (bar >= 0)
			{
				file = module.Substring(0, bar);
				group = module.Substring(bar + 1);
			}

			if (!File.Exists(file))
			{
				MessageBox.Show("Файл модуля не найден:\r\n" + file, "ТВТ Shell", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			string caption = args.RDRCaption.Length > 0 ? args.RDRCaption : TWTShellMinObject.GetIniSetting(file, "Module", "Name", Path.GetFileNameWithoutExtension(file));
			int moduleId = args.moduleId;
			if (moduleId < 0 && !int.TryParse(TWTShellMinObject.GetIniSetting(file, "Module", "Id"), out moduleId))
				moduleId = -1;

			TWTModelRunner.Run(file, caption, moduleId, group, RunnerSwitches(args));
		}

		/// <summary>
		/// A /twtwebatsrun file holds the address on a line of its own, or as URL= of an
		/// Internet shortcut.
		/// </summary>
		internal static string ReadWebATSFile(string file)
		{
			foreach (string line in File.ReadAllLines(file))
			{
				string url = line.Trim();
				if (url.StartsWith("URL=", StringComparison.OrdinalIgnoreCase))
					url = url.Substring(4);
				if (url.StartsWith(c_WebATSPrefix, StringComparison.OrdinalIgnoreCase))
					return url;
			}
			throw new InvalidDataException("В файле нет адреса WebATS: " + file);
		}

		/// <summary>
		/// Splits a WebATS address "prefix/cmd/&lt;location&gt;/group/ver/rev/uuid" into the command,
		/// the resource address (ending with '/'), the manifest and the group. For TWTSHELL_Run the
		/// location is the resource and a manifest; for run, cfg and doc it is the resource and the
		/// manifest twice.
		/// </summary>
		internal static void ParseWebATSUrl(string url, out string cmd, out string resource, out string manifest, out string group)
		{
			if (!url.StartsWith(c_WebATSPrefix, StringComparison.OrdinalIgnoreCase))
				throw new ArgumentException("Неверный адрес WebATS: " + url);

			string rest = url.Substring(c_WebATSPrefix.Length);
			cmd = rest.Substring(0, rest.IndexOf('/'));
			rest = rest.Substring(cmd.Length + 1);

			group = string.Empty;
			for (int i = 0; i < 4; i++)
			{
				rest = rest.TrimEnd('/');
				group = rest.Substring(rest.LastIndexOf('/') + 1);
				rest = rest.Substring(0, rest.LastIndexOf('/'));
			}
			rest = rest.TrimEnd('/');

			if (string.Compare(cmd, "TWTSHELL_Run", true) == 0)
			{
				manifest = TWTShellMinObject.GetTWTX().ExtractFName(rest);
				resource = TWTShellMinObject.GetTWTX().ExtractPath(rest);
				return;
			}

			for (int i = rest.IndexOf("//") + 2; i < rest.Length; i++)
			{
				if (rest[i - 1] != '/' || rest[i] == '/')
					continue;
				manifest = rest.Substring(i);
				string path = rest.Substring(0, i).TrimEnd('/');
				if (path.EndsWith("/" + manifest, StringComparison.OrdinalIgnoreCase))
				{
					resource = path.Substring(0, path.Length - manifest.Length).TrimEnd('/') + "/";
					return;
				}
			}
			throw new ArgumentException("Неверный адрес WebATS: " + url);
		}

		private static XmlElement FindModule(XmlElement element, string manifest)
		{
			foreach (XmlElement module in element.GetElementsByTagName("module"))
				if (string.Compare(module.GetAttribute("manifest"), manifest, true) == 0)
					return module;
			return null;
		}

		/// <summary>
		/// Fetches a module manifest of the resource into the local WebATS folder.
		/// </summary>
		private static string FetchManifest(string resource, string manifest)
		{
			string file = Path.Combine(Path.Combine(Path.Combine(Path.GetTempPath(), "TWTShell"), "WebATS"), manifest.Replace('/', Path.DirectorySeparatorChar));
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			using (WebClient client = new WebClient())
				client.DownloadFile(resource + manifest, file);
			return file;
		}

		/// <summary>
		/// TWTSHELL_Run opens the main window in WebATS mode on the resource's TOC; run and cfg
		/// fetch the module's manifest and run it, doc opens the doc.htm beside it, and the manifest
		/// ~all fetches every module of the resource.
		/// </summary>
		private static void RunWebATS(Program.TWTShellHost.CommandLineArguments args)
		{
			string cmd, resource, manifest, group;
			ParseWebATSUrl(args.webats, out cmd, out resource, out manifest, out group);

			WebAtsTOC toc = WebAtsTOC.Load(resource);
			TWTShellMinObject.GetTWTX().WebATS = args._webatsFrom.Length > 0 ? args._webatsFrom : args.webats;

			if (string.Compare(cmd, "TWTSHELL_Run", true) == 0)
			{
				new Program.TWTShellHost().Run(args, new CSplashScreen(false));
				return;
			}

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(toc.XML);

			if (manifest == "~all")
			{
				int count = 0;
				foreach (XmlElement module in doc.DocumentElement.GetElementsByTagName("module"))
				{
					FetchManifest(resource, module.GetAttribute("manifest"));
					count++;
				}
				MessageBox.Show(string.Format("{0}\r\nЗагружено модулей: {1}", toc.Name, count), "ТВТ Shell", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			XmlElement item = FindModule(doc.DocumentElement, manifest);
			if (item == null)
				throw new ArgumentException("Модуль " + manifest + " не найден в ресурсе " + toc.Name);

			if (string.Compare(cmd, "doc", true) == 0)
			{
				Program.TWTShellHost.m_LegacyUI.ShellExecute(IntPtr.Zero, "open", resource + TWTShellMinObject.GetTWTX().ExtractPath(item.GetAttribute("manifest")) + "doc.htm", string.Empty, string.Empty, 1, string.Empty);
				return;
			}

			args.config = args.config || string.Compare(cmd, "cfg", true) == 0;
			RunModule(args, FetchManifest(resource, item.GetAttribute("manifest")) + "|" + group);
		}
	}
}
