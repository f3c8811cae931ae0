// Does the part of the setup program that hosts the installer: hands it each /Key=Value argument
// of the command line as a parameter and runs its Install.
using System;
using System.Collections;
using System.Configuration.Install;

namespace Example
{
	public static class Setup
	{
		public static RaldaRo.RaldaRo CreateInstaller(string[] args)
		{
			RaldaRo.RaldaRo installer = new RaldaRo.RaldaRo();
			installer.Context = new InstallContext();
			foreach (string arg in args)
			{
				string[] pair = arg.TrimStart('/').Split(new char[] {'='}, 2);
				installer.Context.Parameters[pair[0]] = pair.Length > 1 ? pair[1] : "";
			}
			return installer;
		}

		public static int Main(string[] args)
		{
			try
			{
				CreateInstaller(args).Install(new Hashtable());
			}
			catch (InstallException ex)
			{
				Console.WriteLine(ex.Message);
				return 1;
			}
			Console.WriteLine("The install succeeded.");
			return 0;
		}
	}
}
