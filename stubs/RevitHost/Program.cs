// Example host: plays Revit's part for the add-in and no more. It reads the add-in manifests
// (*.addin) in its own folder, creates each application class and calls OnStartup, prints the
// ribbon the add-in built and the lines the add-in logged, opens a model file given on the
// command line (raising DocumentOpened), and runs a command by class name.
//
// Usage: RevitHost [model-file [profile <profile> <export-folder>]] [--run <command class>]
// The command line reaches the add-in as it is (Environment.GetCommandLineArgs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitHost;

public static class Program
{
	public static int Main(string[] args)
	{
		int run = Array.IndexOf(args, "--run");
		string commandClass = run >= 0 && run + 1 < args.Length ? args[run + 1] : null;
		string modelFile = args.Length > 0 && !args[0].StartsWith("--") ? args[0] : null;

		var controlled = new ControlledApplication("2020", "20200426_1515(x64)");
		var uiControlled = new UIControlledApplication(controlled);
		var uiApplication = new UIApplication(new Application(controlled, Environment.UserName));
		var applications = new List<IExternalApplication>();
		var assemblies = new List<Assembly>();

		foreach (string manifest in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.addin"))
		{
			foreach (XElement addIn in XElement.Load(manifest).Elements("AddIn").Where(a => (string)a.Attribute("Type") == "Application"))
			{
				string assemblyPath = Path.Combine(Path.GetDirectoryName(manifest), (string)addIn.Element("Assembly"));
				string className = (string)addIn.Element("FullClassName");
				Console.WriteLine("Add-in " + (string)addIn.Element("Name") + ": " + className + " from " + assemblyPath);
				Assembly assembly = Assembly.LoadFrom(assemblyPath);
				assemblies.Add(assembly);
				string log = assembly.Location + ".log";
				long logStart = File.Exists(log) ? new FileInfo(log).Length : 0;

				var application = (IExternalApplication)Activator.CreateInstance(assembly.GetType(className, true));
				Result result = application.OnStartup(uiControlled);
				applications.Add(application);
				PrintRibbon(uiControlled);
				PrintLog(log, logStart);
				Console.WriteLine("OnStartup: " + result);
			}
		}

		if (modelFile != null)
		{
			Document document = uiApplication.Application.OpenDocumentFile(modelFile);
			uiApplication.ActiveUIDocument = new UIDocument(document);
			Console.WriteLine("Opened " + document.PathName);
			controlled.OnDocumentOpened(document);
		}

		if (commandClass != null)
		{
			Type type = assemblies.Select(a => a.GetType(commandClass)).FirstOrDefault(t => t != null)
				?? throw new ArgumentException("No command class " + commandClass);
			var command = (IExternalCommand)Activator.CreateInstance(type);
			string message = "";
			try
			{
				Result result = command.Execute(new ExternalCommandData(uiApplication), ref message, new ElementSet());
				Console.WriteLine(commandClass + ": " + result + (message.Length > 0 ? " (" + message + ")" : ""));
			}
			catch (Exception e)
			{
				Console.WriteLine(commandClass + " ended in " + e);
			}
		}

		foreach (IExternalApplication application in applications)
			application.OnShutdown(uiControlled);
		return 0;
	}

	static void PrintRibbon(UIControlledApplication application)
	{
		foreach (string tab in application.Tabs)
		{
			Console.WriteLine("Tab " + tab);
			foreach (RibbonPanel panel in application.GetRibbonPanels().Where(p => p.TabName == tab))
			{
				Console.WriteLine("  Panel " + panel.Name + " \"" + panel.Title + "\"");
				foreach (PushButton button in panel.Items.OfType<PushButton>())
					Console.WriteLine("    Button \"" + button.ItemText.Replace("\r\n", " ") + "\" runs " + button.ClassName);
			}
		}
	}

	static void PrintLog(string log, long start)
	{
		if (!File.Exists(log)) return;
		using var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		stream.Seek(start, SeekOrigin.Begin);
		Console.WriteLine("Log " + log + ":");
		Console.Write(new StreamReader(stream).ReadToEnd());
	}
}
