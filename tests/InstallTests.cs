/*
 * Runs the installer that Setup.CreateInstaller builds from /Key=Value arguments and checks that
 * Install throws an InstallException whose message starts with the expected error code. Each test
 * gets its own new temp folder, and some tests make it the current folder so that web.config or
 * the library is not found there. The registration service is started on the address in web.config
 * and refuses every request, so the install stops with Error 1310. The last test calls the proxy's
 * Begin/End and event-based forms directly against that service.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Example;
using RaldaRo.ClientVer;
using Stubs;
using Xunit;

// Install reads web.config and the library from the current folder, which the tests change.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class InstallTests : IDisposable
{
	/// <summary>
	/// Captured before any test changes the current folder, so Dispose can restore it and the
	/// library test can copy web.config from it.
	/// </summary>
	readonly string start = Directory.GetCurrentDirectory();
	/// <summary>
	/// xUnit creates one instance per test case, so each case gets its own GUID-named folder.
	/// </summary>
	readonly string path = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

	public void Dispose()
	{
		Directory.SetCurrentDirectory(start);
		// The recursive delete removes web.config, bin and anything the install wrote.
		Directory.Delete(path, true);
	}

	/// <summary>
	/// Assert.Throws needs exactly InstallException, so the test fails if Install returns or throws
	/// any other type.
	/// </summary>
	static string Install(params string[] args)
	{
		return Assert.Throws<InstallException>(() => Setup.CreateInstaller(args).Install(new Hashtable())).Message;
	}

	[Theory]
	[InlineData("/Email=john@example.com", "/FName=John", "/LName=Doe")]
	[InlineData("/Path=app", "/Email=", "/FName=John", "/LName=Doe")]
	public void RequiredParametersMustBeGiven(params string[] args)
	{
		Assert.StartsWith("Error 1000: ", Install(args));
	}

	[Theory]
	[InlineData("john.example.com", "Error 1010: ")]
	[InlineData("jo@example.com", "Error 1020: ")]
	[InlineData("john@example", "Error 1030: ")]
	[InlineData("john@example.co", "Error 1040: ")]
	[InlineData("john@mail.example.com", "Error 1100: ")]
	public void EmailRulesComeBeforeTheMissingConfig(string email, string error)
	{
		Directory.SetCurrentDirectory(path);
		// The folder has no web.config, so these errors show that the email rules are checked
		// before the config; only the last address passes those rules.
		Assert.StartsWith(error, Install("/Path=" + path, "/Email=" + email, "/FName=John", "/LName=Doe"));
	}

	[Fact]
	public void ConfigWithoutTheSiteIsRefused()
	{
		Directory.SetCurrentDirectory(path);
		File.WriteAllText("web.config", "<configuration><appSettings><add key=\"Other\" value=\"x\"/></appSettings></configuration>");
		Assert.StartsWith("Error 1110: ", Install("/Path=" + path, "/Email=john@example.com", "/FName=John", "/LName=Doe"));
	}

	[Fact]
	public void LibraryMissingFromTheFolderAndBinIsRefused()
	{
		// The copied config names the site, but neither the folder nor its empty bin holds the
		// library.
		File.Copy(Path.Combine(start, "web.config"), Path.Combine(path, "web.config"));
		Directory.CreateDirectory(Path.Combine(path, "bin"));
		Directory.SetCurrentDirectory(path);
		Assert.StartsWith("Error 1200: ", Install("/Path=" + path, "/Email=john@example.com", "/FName=John", "/LName=Doe"));
	}

	[Fact]
	public void RegistrationServiceRefusalStopsTheInstall()
	{
		using (RegistrationService.Start())
		{
			// The current folder is not changed here, so web.config and the library come from the
			// starting folder.
			string error = Install("/Path=" + path, "/Email=john@mail.example.com", "/FName=John", "/LName=Doe", "/Patch=1");
			Assert.StartsWith("Error 1310: Error: no licence record is issued for john@mail.example.com ", error);
		}
		// A refused install must leave nothing in the target folder.
		Assert.Empty(Directory.GetFiles(path));
	}

	[Fact]
	public async Task ProxyAsyncFormsGetTheRefusal()
	{
		using (HttpListener service = RegistrationService.Start())
		{
			ClientsValidator proxy = new ClientsValidator();
			// The prefix already ends in "/Admin/", so this URL matches the path that ReadCall
			// accepts.
			proxy.Url = service.Prefixes.First() + "ClientsValidator.asmx";
			IAsyncResult call = proxy.BeginGetLicenseRecordInstallation("bob@example.com", "Bob", "Lee", "hw", "pc", "bob", "1", "Yes", "No", "No", null, null);
			Assert.StartsWith("Error: no licence record is issued for bob@example.com ", proxy.EndGetLicenseRecordInstallation(call));
			TaskCompletionSource<string> result = new TaskCompletionSource<string>();
			// The handler is attached before the call starts, so the completion cannot be missed.
			proxy.GetLicenseRecordInstallationCompleted += (sender, e) => result.SetResult(e.Result);
			proxy.GetLicenseRecordInstallationAsync("ann@example.com", "Ann", "Lee", "hw", "pc", "ann", "1", "Yes", "No", "No");
			Assert.StartsWith("Error: no licence record is issued for ann@example.com ", await result.Task);
		}
	}
}
