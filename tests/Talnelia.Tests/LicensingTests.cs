/*
 * Drives the licensing client, its forms and a Revit command against a local licence server, then
 * checks the client's status, the notices the forms show, the requests the server logged and what
 * reached disk. Each test instance gets a fresh server and a product name of its own, and Dispose
 * deletes that product's activation and registration data before stopping the server. Internal
 * types and members are reached by reflection through Invoke and Status. Received reads the
 * server's request log, so a check on a request sent in the background needs a wait.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LicenseServer;
using Talnelia.Licensing.Client;
using Talnelia.Licensing.DTO;
using Xunit;

namespace Talnelia.Tests;

/// <summary>
/// The licence check and its server jobs, against the licence-server stand-in on this machine. No test
/// makes or holds a key: the client holds none before an activation, so no file a test writes verifies.
/// The licensing's internals are reached by name.
/// </summary>
public sealed class LicensingTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own server; its Address is
	/// used by CreateClient and by the activation form.
	/// </summary>
	private readonly LicenseServerStandIn m_Server = new LicenseServerStandIn();

	/// <summary>
	/// The GUID suffix keeps each test's saved activation and registration data apart from every
	/// other test's.
	/// </summary>
	private readonly string m_Product = "LicensingTests-" + Guid.NewGuid().ToString("N");

	/// <summary>
	/// The licensing assembly is found through its public Startup type, and internal types are then
	/// fetched by full name; Assembly.GetType returns null for a name that does not match.
	/// </summary>
	private static readonly Assembly Licensing = typeof(Startup).Assembly;

	private static readonly Type PersistToDisk = Licensing.GetType("Talnelia.Licensing.Helpers.PersistToDisk");

	private static readonly Type ControlStatus = Licensing.GetType("Talnelia.Licensing.Controls.ControlStatus");

	/// <summary>
	/// Runs after each test, failed ones included; the product name limits the deletes to this
	/// test's data.
	/// </summary>
	public void Dispose()
	{
		Invoke(PersistToDisk, "DeleteMachineActivationData", m_Product);
		Invoke(PersistToDisk, "DeleteUserRegistrationData", m_Product);
		m_Server.Dispose();
	}

	/// <summary>
	/// Clients here differ only in the address; the hidden-address client later passes the same
	/// application name and 2.
	/// </summary>
	private ILicenseClient CreateClient() => Startup.CreateLicenseClient("BimConnectTalnelia", m_Server.Address, 2);

	/// <summary>
	/// Calls a method of the licensing's internals on target, or a static one when target is a Type,
	/// throwing what the method throws.
	/// </summary>
	private static object Invoke(object target, string method, params object[] args)
	{
		// A Type target selects a static call with a null instance; any other object is both the
		// type source and the instance.
		var type = target as Type ?? target.GetType();
		try
		{
			// With all four binding flags, one lookup finds public or non-public, static or
			// instance methods; an overloaded name makes GetMethod throw AmbiguousMatchException.
			return type.GetMethod(method, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target is Type ? null : target, args);
		}
		catch (TargetInvocationException e)
		{
			// Rethrowing the inner exception lets Assert.ThrowsAny and the message checks see the
			// licensing's own exception rather than the reflection wrapper.
			throw e.InnerException;
		}
	}

	/// <summary>
	/// Reads the non-public CurrentLicenseStatus and compares it as text, so tests never reference
	/// the enum type.
	/// </summary>
	private static string Status(ILicenseClient client)
		=> client.GetType().GetProperty("CurrentLicenseStatus", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(client).ToString();

	/// <summary>
	/// Saves an activation of this test's product holding json, with a signature that verifies against no key.
	/// </summary>
	private void SaveActivation(string json)
		=> Invoke(PersistToDisk, "SaveMachineActivationData", m_Product, new ActivationDto { ActivationData = Convert.ToBase64String(Encoding.ASCII.GetBytes(json)), Signature = Convert.ToBase64String(new byte[128]) });

	/// <summary>
	/// Checks the log every 50 ms until the request appears or waitMs has passed; with the default
	/// of 0 it checks once. For example, waitMs 5000 allows 101 checks, at waited 0, 50, and so on
	/// up to 5000, so a false result only says the request had not arrived in that span.
	/// </summary>
	private bool Received(string method, string route, int waitMs = 0)
	{
		for (int waited = 0; ; waited += 50)
		{
			if (m_Server.Requests.Any(r => r.Method == method && r.Route == route)) return true;
			if (waited >= waitMs) return false;
			Thread.Sleep(50);
		}
	}

	/// <summary>
	/// Find searches nested controls, and Single fails the test when the name is missing or appears
	/// twice.
	/// </summary>
	private static string Notice(Control control) => control.Controls.Find("txtNotice", true).Single().Text;

	private static void Click(Control control, string button) => ((Button)control.Controls.Find(button, true).Single()).PerformClick();

	[Fact]
	public void CheckLicence_WithoutLicence_ShowsRegistrationFormInUserContextAndRefuses()
	{
		var client = CreateClient();
		string shownNotice = null;
		// A WinForms timer ticks only while a message loop runs on this thread, such as the loop
		// of a form shown during the check; each tick keeps the registration form's notice and
		// closes the form.
		using var closer = new System.Windows.Forms.Timer { Interval = 200 };
		closer.Tick += (s, e) =>
		{
			// ToList copies the open forms first, because closing a form removes it from
			// Application.OpenForms while the loop runs.
			foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "UserRegistrationForm").ToList())
			{
				shownNotice = Notice(form);
				form.Close();
			}
		};
		closer.Start();

		// If no registration form appears, shownNotice stays null and the last assertion compares
		// the expected message with null.
		Assert.False(client.IsLicenseStatusOK(true, true));

		Assert.Equal("NotActivated", Status(client));
		// The expected text comes from ControlStatus.UserPromptMessage for ActivationIsMissing,
		// parsed by name from the nested UserPrompt enum, so the test follows the licensing's own
		// wording.
		Assert.Equal(Invoke(ControlStatus, "UserPromptMessage", Enum.Parse(ControlStatus.GetNestedType("UserPrompt"), "ActivationIsMissing"), client), shownNotice);
	}

	[Fact]
	public void ExportCommand_WithoutLicence_EndsCancelled()
	{
		// Runs the add-in's OnStartup on a Revit 2020 session first, and then gives the command an
		// application with an active UIDocument.
		var controlled = new Autodesk.Revit.ApplicationServices.ControlledApplication("2020", "20200426_1515(x64)");
		new Talnelia.Revit.ShanghaiApp().OnStartup(new Autodesk.Revit.UI.UIControlledApplication(controlled));
		var application = new Autodesk.Revit.UI.UIApplication(new Autodesk.Revit.ApplicationServices.Application(controlled, "tester"))
		{
			ActiveUIDocument = new Autodesk.Revit.UI.UIDocument(new Autodesk.Revit.DB.Document("Gate"))
		};
		bool shown = false;
		using var closer = new System.Windows.Forms.Timer { Interval = 200 };
		// The tick sets shown before it closes the registration form, so the flag records that the
		// command opened that form.
		closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "UserRegistrationForm").ToList().ForEach(f => { shown = true; f.Close(); });
		closer.Start();
		string message = "";

		// Revit's external command signature passes message by ref; the element set is empty.
		var result = new Talnelia.Revit.CommandExport().Execute(new Autodesk.Revit.UI.ExternalCommandData(application), ref message, new Autodesk.Revit.DB.ElementSet());

		Assert.Equal(Autodesk.Revit.UI.Result.Cancelled, result);
		Assert.True(shown);
	}

	[Fact]
	public void RegisterUser_WithoutActivation_FormShowsRefusalAndNothingIsSent()
	{
		var client = CreateClient();

		// The form type is reached by name, and the client is its constructor argument.
		using var form = (Form)Activator.CreateInstance(Licensing.GetType("Talnelia.Licensing.Forms.UserRegistrationForm"), client);
		form.Show();
		form.Controls.Find("txtFirstName", true).Single().Text = "Ann";
		Click(form, "cmdRegister");

		// Only a trusted activation lets the client send a registration; no test holds one.
		Assert.Contains("No license found!", Notice(form));
		// With no wait, the log is checked once, right after the click.
		Assert.False(Received("POST", "register"));
	}

	[Fact]
	public void ActivateMachine_StandInRefusesKey_NothingSaved()
	{
		// The form receives the server address, 2 and a product list holding 7.
		using var form = (Form)Activator.CreateInstance(Licensing.GetType("Talnelia.Licensing.Forms.MachineActivation"), m_Server.Address, 2, new[] { 7 });
		form.Show();
		var control = form.Controls.Find("talneliaLicensingActivationCtrl1", true).Single();
		// No wait is given, so the echo request must already be logged when Show returns; the
		// route is compared exactly as written.
		Assert.True(Received("GET", "echo/W7_nhah3irSELw_~x3_sWHgeNAMh3MAUHnSyA$UBr"));

		control.Controls.Find("txtBoxLicenseKey", true).Single().Text = "TEST-KEY";
		Click(control, "cmdActivateLicense");

		// The typed key is looked up with GET license/TEST-KEY; after the refusal no POST activate
		// follows, and the refusal text reaches the control's notice.
		Assert.True(Received("GET", "license/TEST-KEY"));
		Assert.False(Received("POST", "activate"));
		Assert.Contains("Refused by the licence server stand-in", Notice(control));
		// The lookup over saved activations, filtered by the typed key with null as its last
		// argument, must find nothing.
		Assert.Null(Invoke(PersistToDisk, "GetMachineActivationDataByCondition", (Func<ActivationDto, MachineActivationDto, bool>)((a, m) => m.LicenseKey == "TEST-KEY"), null));

		// Returning an activation when none is saved leaves the control showing 'No license
		// found!'.
		Click(control, "cmdReturnActivation");
		Assert.Contains("No license found!", Notice(control));
	}

	[Fact]
	public void SendUsage_StandInReceivesEncodedUsage()
	{
		var client = CreateClient();
		// The non-public ProductId is set to 7, which shows up as the second path segment of the
		// decoded usage string.
		client.GetType().GetProperty("ProductId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(client, "7");

		client.SendUsageData("Export/UI");

		// The 5000 ms wait lets the POST arrive after SendUsageData has returned.
		Assert.True(Received("POST", "usage", 5000));
		string body = m_Server.Requests.First(r => r.Route == "usage").Body;
		// Splitting on quotes and taking index 3 yields the second quoted string in the body; for
		// {"UsageData":"abc"} the pieces are {, UsageData, :, abc, }, so index 3 is abc.
		string usageData = body.Split('"')[3];
		// The Base64 value decodes as ASCII, and the result is compared whole, exactly as written.
		Assert.Equal("usage/7/Export(bLaH_fsl@sh$)UI", Encoding.ASCII.GetString(Convert.FromBase64String(usageData)));
	}

	[Fact]
	public void ConnectionTestAndProductName_AnsweredByStandIn_FailLikeNoServerAtHiddenAddress()
	{
		var client = CreateClient();
		client.GetType().GetProperty("ProductId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(client, "7");
		// The connection test passes against the local server, yet the product lookup that the
		// same server refuses still throws.
		Assert.True(client.TestConnectionToLicenseServer());
		Assert.Contains("Refused by the licence server stand-in", Assert.ThrowsAny<Exception>(() => Invoke(client, "UpdateProductDescription")).Message);
		Assert.True(Received("GET", "product/7"));

		// This client uses the address held in entry 8473 of DebugGuard.StringTable; the
		// assertions below expect no server to answer there.
		var hidden = Startup.CreateLicenseClient("BimConnectTalnelia", DebugGuard.StringTable.Get(8473), 2);
		// With false, the failed connection test returns false; without the argument, the same
		// failure throws an exception whose message starts with 'License server request failed'.
		Assert.False(hidden.TestConnectionToLicenseServer(false));
		Assert.StartsWith("License server request failed", Assert.ThrowsAny<Exception>(() => hidden.TestConnectionToLicenseServer()).Message);
		Assert.False(hidden.IsLicenseStatusOK(false, false));
	}

	[Theory]
	[InlineData("no files")]
	[InlineData("damaged activation")]
	[InlineData("signature no key verifies")]
	public void LicenceStatus_EachFaultyLicence_IsRefused(string fault)
	{
		// The 'no files' case saves nothing; the other two save unparsable data, or well-formed
		// data with the signature SaveActivation writes.
		switch (fault)
		{
			case "damaged activation":
				SaveActivation("{ damaged");
				break;
			case "signature no key verifies":
				// Doubled braces make literal braces in the interpolated string, and the
				// description carries this test's product name.
				SaveActivation($"{{\"ActivationId\":3,\"LicenseId\":5,\"ProductId\":7,\"LicenseKey\":\"\",\"ProductDescription\":\"{m_Product}\"}}");
				break;
		}
		var client = CreateClient();

		// Every fault must end in a refusal with status NotActivated.
		Assert.False(client.IsLicenseStatusOK(false, false));

		Assert.Equal("NotActivated", Status(client));
		// An activation the client does not accept is not sent to the server to register again.
		Assert.False(Received("POST", "register"));
	}
}
