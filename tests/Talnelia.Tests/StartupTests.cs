/*
 * Runs the add-in's OnStartup against a Revit 2020 host and checks the single tab, the single
 * panel's name and title, and the first line of the log written beside the add-in assembly. The
 * log is deleted first, so lines[0] comes from this start.
 */
using System.IO;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using Talnelia.Revit;
using Xunit;

namespace Talnelia.Tests;

public class StartupTests
{
	[Fact]
	public void OnStartupCreatesTheTalneliaTabAndPanelAndLogsTheStart()
	{
		string log = typeof(ShanghaiApp).Assembly.Location + ".log";
		File.Delete(log);
		var application = new UIControlledApplication(new ControlledApplication("2020", "20200426_1515(x64)"));

		new ShanghaiApp().OnStartup(application);

		Assert.Equal(new[] { "TALNELIA" }, application.Tabs);
		RibbonPanel panel = Assert.Single(application.GetRibbonPanels());
		Assert.Equal("TALNELIAUsGaDruidHillProjectShanghai", panel.Name);
		Assert.Equal("MfgConnect-TALNELIA 2020", panel.Title);
		string[] lines = File.ReadAllLines(log);
		Assert.Contains("[Version=MfgConnect-TALNELIA 2020] Initialize ShanghaiApp Version: 2.19.3.9188", lines[0]);
	}
}
