using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LicenseServer;
using Talnelia.Licensing.Client;
using Talnelia.Licensing.Controls;
using Talnelia.Licensing.DI;
using Talnelia.Licensing.DTO;
using Talnelia.Licensing.Forms;
using Talnelia.Licensing.Helpers;
using Xunit;

namespace Talnelia.Tests;

/// <summary>
/// The licence check and its server jobs, against the licence-server stand-in on this machine. Files a
/// test writes are signed by a key made for that test alone, which the add-in never trusts.
/// </summary>
public sealed class LicensingTests : IDisposable
{
	private readonly LicenseServerStandIn m_Server = new LicenseServerStandIn();

	private readonly string m_Product = "LicensingTests-" + Guid.NewGuid().ToString("N");

	private readonly RSACryptoServiceProvider m_TestKey = new RSACryptoServiceProvider(1024);

	public void Dispose()
	{
		PersistToDisk.DeleteMachineActivationData(m_Product);
		PersistToDisk.DeleteUserRegistrationData(m_Product);
		m_Server.Dispose();
	}

	private LicenseClient CreateClient() => (LicenseClient)Startup.CreateLicenseClient("BimConnectTalnelia", m_Server.Address, 2);

	/// <summary>
	/// A client holding the test key as the licensing service's public key.
	/// </summary>
	private LicenseClient CreateTestKeyClient()
		=> new LicenseClient(new ApiAccessorFactory(), new ConnectionData { ApiAddress = m_Server.Address, ApiVersion = "2" }, m_TestKey.ToXmlString(false));

	private static (string Data, string Signature) Sign(RSACryptoServiceProvider key, string json)
	{
		string data = Convert.ToBase64String(Encoding.ASCII.GetBytes(json));
		return (data, Convert.ToBase64String(key.SignData(Encoding.ASCII.GetBytes(data), new SHA1CryptoServiceProvider())));
	}

	private void SaveActivation(RSACryptoServiceProvider key, string machineData)
	{
		var (data, signature) = Sign(key, $"{{\"ActivationId\":3,\"LicenseId\":5,\"ProductId\":7,\"LicenseKey\":\"\",\"MachineData\":\"{machineData}\",\"ProductDescription\":\"{m_Product}\"}}");
		PersistToDisk.SaveMachineActivationData(m_Product, new ActivationDto { ActivationData = data, Signature = signature });
	}

	private void SaveRegistration(DateTime expiry)
	{
		string user = Cryptography.GetUserId().Replace("\\", "\\\\");
		var (data, signature) = Sign(m_TestKey, $"{{\"FirstName\":\"Ann\",\"LastName\":\"Lee\",\"Email\":\"ann@example.test\",\"Title\":\"Eng\",\"LicenseKey\":\"\",\"MachineUserName\":\"{user}\","
			+ $"\"ExpiryDate\":\"{expiry:yyyy-MM-dd}\",\"IntervalBase\":\"{DateTime.Today:yyyy-MM-dd}\",\"Interval\":30}}");
		PersistToDisk.SaveUserRegistrationData(m_Product, new RegistrationDto { RegistrationData = data, Signature = signature });
	}

	private bool Received(string method, string route, int waitMs = 0)
	{
		for (int waited = 0; ; waited += 50)
		{
			if (m_Server.Requests.Any(r => r.Method == method && r.Route == route)) return true;
			if (waited >= waitMs) return false;
			Thread.Sleep(50);
		}
	}

	private static string Notice(Control control) => control.Controls.Find("txtNotice", true).Single().Text;

	private static void Click(Control control, string button) => ((Button)control.Controls.Find(button, true).Single()).PerformClick();

	[Fact]
	public void CheckLicence_WithoutLicence_ShowsRegistrationFormInUserContextAndRefuses()
	{
		var client = CreateClient();
		string shownNotice = null;
		using var closer = new System.Windows.Forms.Timer { Interval = 200 };
		closer.Tick += (s, e) =>
		{
			foreach (var form in Application.OpenForms.OfType<UserRegistrationForm>().ToList())
			{
				shownNotice = Notice(form);
				form.Close();
			}
		};
		closer.Start();

		Assert.False(client.IsLicenseStatusOK(true, true));

		Assert.Equal(ControlStatus.LicenseStatus.NotActivated, client.CurrentLicenseStatus);
		Assert.Equal(ControlStatus.UserPromptMessage(ControlStatus.UserPrompt.ActivationIsMissing, client), shownNotice);
	}

	[Fact]
	public void ExportCommand_WithoutLicence_EndsCancelled()
	{
		var controlled = new Autodesk.Revit.ApplicationServices.ControlledApplication("2020", "20200426_1515(x64)");
		new Talnelia.Revit.ShanghaiApp().OnStartup(new Autodesk.Revit.UI.UIControlledApplication(controlled));
		var application = new Autodesk.Revit.UI.UIApplication(new Autodesk.Revit.ApplicationServices.Application(controlled, "tester"))
		{
			ActiveUIDocument = new Autodesk.Revit.UI.UIDocument(new Autodesk.Revit.DB.Document("Gate"))
		};
		bool shown = false;
		using var closer = new System.Windows.Forms.Timer { Interval = 200 };
		closer.Tick += (s, e) => Application.OpenForms.OfType<UserRegistrationForm>().ToList().ForEach(f => { shown = true; f.Close(); });
		closer.Start();
		string message = "";

		var result = new Talnelia.Revit.CommandExport().Execute(new Autodesk.Revit.UI.ExternalCommandData(application), ref message, new Autodesk.Revit.DB.ElementSet());

		Assert.Equal(Autodesk.Revit.UI.Result.Cancelled, result);
		Assert.True(shown);
	}

	[Fact]
	public void RegisterUser_OnActivatedMachine_StandInRefusesAndFormShowsIt()
	{
		SaveActivation(m_TestKey, Cryptography.GetMachineId());
		var client = CreateTestKeyClient();
		Assert.False(client.IsLicenseStatusOK(false, false));

		using var form = new UserRegistrationForm(client);
		form.Show();
		form.LicenseControl.Controls.Find("txtFirstName", true).Single().Text = "Ann";
		Click(form.LicenseControl, "cmdRegister");

		Assert.Contains(m_Server.Requests, r => r.Method == "POST" && r.Route == "register" && r.Body.Contains("\"FirstName\":\"Ann\""));
		Assert.Contains("Refused by the licence server stand-in", Notice(form));
		Assert.Equal(ControlStatus.LicenseStatus.NotRegistered, client.CurrentLicenseStatus);
	}

	[Fact]
	public void ActivateMachine_StandInRefusesKey_NothingSaved()
	{
		using var form = new MachineActivation(m_Server.Address, 2, new[] { 7 });
		form.Show();
		var control = form.talneliaLicensingActivationCtrl1;
		Assert.True(Received("GET", "echo/W7_nhah3irSELw_~x3_sWHgeNAMh3MAUHnSyA$UBr"));

		control.Controls.Find("txtBoxLicenseKey", true).Single().Text = "TEST-KEY";
		Click(control, "cmdActivateLicense");

		Assert.True(Received("GET", "license/TEST-KEY"));
		Assert.False(Received("POST", "activate"));
		Assert.Contains("Refused by the licence server stand-in", Notice(control));
		Assert.Null(PersistToDisk.GetMachineActivationDataByCondition((a, m) => m.LicenseKey == "TEST-KEY"));

		Click(control, "cmdReturnActivation");
		Assert.Contains("No license found!", Notice(control));
	}

	[Fact]
	public void ReturnActivation_StandInRefuses_ActivationKept()
	{
		SaveActivation(m_TestKey, Cryptography.GetMachineId());
		var client = CreateTestKeyClient();
		client.SetLicenseStatus();

		Assert.Contains("Refused by the licence server stand-in", Assert.ThrowsAny<Exception>(() => client.ReturnMachineActivation()).Message);

		Assert.True(Received("POST", "return-activation"));
		Assert.NotNull(PersistToDisk.GetMachineActivationDataByCondition((a, m) => m.ProductDescription == m_Product, m_Product));
	}

	[Fact]
	public void SendUsage_StandInReceivesEncodedUsage()
	{
		var client = CreateClient();
		client.ProductId = "7";

		client.SendUsageData("Export/UI");

		Assert.True(Received("POST", "usage", 5000));
		string body = m_Server.Requests.First(r => r.Route == "usage").Body;
		string usageData = body.Split('"')[3];
		Assert.Equal("usage/7/Export(bLaH_fsl@sh$)UI", Encoding.ASCII.GetString(Convert.FromBase64String(usageData)));
	}

	[Fact]
	public void ConnectionTestAndProductName_AnsweredByStandIn_FailLikeNoServerAtHiddenAddress()
	{
		var client = CreateClient();
		client.ProductId = "7";
		Assert.True(client.TestConnectionToLicenseServer());
		Assert.Contains("Refused by the licence server stand-in", Assert.ThrowsAny<Exception>(() => client.UpdateProductDescription()).Message);
		Assert.True(Received("GET", "product/7"));

		var hidden = (LicenseClient)Startup.CreateLicenseClient("BimConnectTalnelia", DebugGuard.StringTable.Get(8473), 2);
		Assert.False(hidden.TestConnectionToLicenseServer(false));
		Assert.StartsWith("License server request failed", Assert.ThrowsAny<Exception>(() => hidden.TestConnectionToLicenseServer()).Message);
		Assert.False(hidden.IsLicenseStatusOK(false, false));
	}

	[Theory]
	[InlineData("no files", "NotActivated")]
	[InlineData("damaged activation", "NotActivated")]
	[InlineData("damaged registration", "InvalidRegistrationOnSystem")]
	[InlineData("signed by another key", "NotActivated")]
	[InlineData("activation for another machine", "InvalidActivationOnSystem")]
	[InlineData("expired registration", "IsRegisteredButExpired")]
	public void LicenceStatus_EachFaultyLicence_IsRefused(string fault, string expected)
	{
		string thisMachine = Cryptography.GetMachineId();
		switch (fault)
		{
			case "damaged activation":
				PersistToDisk.SaveMachineActivationData(m_Product, new ActivationDto { ActivationData = "not base64 ~", Signature = "~" });
				break;
			case "damaged registration":
				SaveActivation(m_TestKey, thisMachine);
				System.IO.File.WriteAllText(System.IO.Path.Combine(PersistToDisk.GetUserRegistrationDataFolderPath(m_Product, true), PersistToDisk.LicenseDataFileName), "{ damaged");
				break;
			case "signed by another key":
				SaveActivation(new RSACryptoServiceProvider(1024), thisMachine);
				SaveRegistration(DateTime.Today.AddDays(100));
				break;
			case "activation for another machine":
				SaveActivation(m_TestKey, "another machine");
				SaveRegistration(DateTime.Today.AddDays(100));
				break;
			case "expired registration":
				SaveActivation(m_TestKey, thisMachine);
				SaveRegistration(DateTime.Today.AddDays(-1));
				break;
		}
		var client = CreateTestKeyClient();

		Assert.False(client.IsLicenseStatusOK(false, false));

		Assert.Equal(expected, client.CurrentLicenseStatus.ToString());
		if (expected != "NotActivated")
		{
			// With an activation on disk the client asks the server to register again, which it refuses.
			Assert.True(Received("POST", "register"));
		}
	}
}
