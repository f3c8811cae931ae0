/*
 * Registers a product installation during setup: Install reads the setup parameters, checks the
 * email address, finds the web service address in the web.config next to this assembly, and reads
 * a hardware string from a native library. It sends these, with the computer name, the user name
 * and a new GUID, to ClientsValidator.GetLicenseRecordInstallation. It then decodes the Base64
 * reply and writes it to a license file under the install path. Each failure becomes an
 * InstallException with a numbered "Error" message, which makes the install fail.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RaldaRo
{
	/// <summary>
	/// RunInstaller(true) lets installer tools find this class by reflection and run its Install
	/// override.
	/// </summary>
	[RunInstaller(true)]
	public class RaldaRo : System.Configuration.Install.Installer
	{
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		public RaldaRo() 
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			
			string sPath = Context.Parameters["Path"];
			string sEmail = Context.Parameters["Email"];
			string sFName = Context.Parameters["FName"];
			string sLName = Context.Parameters["LName"];
			string sEmailPatch = Context.Parameters["Patch"];
			string sEmailRelease = Context.Parameters["Release"];
			string sEmailNews = Context.Parameters["News"];
			
			// Path, Email, FName and LName must all be present and non-empty; the three mailing
			// flags may be missing.
			if (sPath == null || sPath.Length == 0 || sEmail == null || sEmail.Length == 0 || sFName == null || sFName.Length == 0 || sLName == null || sLName.Length == 0)
			{
				throw new System.Configuration.Install.InstallException("Error 1000: Failed to execute installation routing. Please, try again later.");
			}
			if (sEmailPatch == null)
				sEmailPatch = "";
			if (sEmailRelease == null)
				sEmailRelease = "";
			if (sEmailNews == null)
				sEmailNews = "";
			// Any non-empty flag value becomes "Yes", and an empty or missing one becomes "No".
			// For example, Patch="1" gives "Yes".
			if (sEmailPatch.Length > 0)
				sEmailPatch = "Yes";
			else
				sEmailPatch = "No";
			if (sEmailRelease.Length > 0)
				sEmailRelease = "Yes";
			else
				sEmailRelease = "No";
			if (sEmailNews.Length > 0)
				sEmailNews = "Yes";
			else
				sEmailNews = "No";
			
			string[] strEmailParts;
			strEmailParts = sEmail.Split('@');
			if (strEmailParts.Length == 1)
				throw new System.Configuration.Install.InstallException("Error 1010: Not valid Email address provided.");
			if (strEmailParts[0].Length < 3 || strEmailParts[0].Length > 20)
				throw new System.Configuration.Install.InstallException("Error 1020: Not valid Email address provided.");
			string[] strDomainParts;
			strDomainParts = strEmailParts[1].Split('.');
			if (strDomainParts.Length == 1)
				throw new System.Configuration.Install.InstallException("Error 1030: Not valid Email address provided.");
			// The top-level domain, the part after the last dot, must be 3 chars long, so "x.com"
			// and "mail.example.com" pass.
			if (strDomainParts[strDomainParts.Length - 1].Length != 3)			
				throw new System.Configuration.Install.InstallException("Error 1040: Not valid Email address provided.");

			Assembly currAssembly = Assembly.GetExecutingAssembly();
			string currFile = currAssembly.Location;
			// This rebuilds the assembly's folder by joining every backslash segment except the
			// file name. For example, "C:\app\bin\A.dll" gives "C:\app\bin\web.config".
			string[] strArray = currFile.Split('\\');
			string filePath = "";
			for (int i=0; i<strArray.Length-1;i++)
				filePath = filePath + strArray[i] + "\\";
			filePath += "web.config";

			FileInfo fileConfig = new FileInfo(filePath);
			if (!fileConfig.Exists)
				throw new System.Configuration.Install.InstallException("Error 1100: Missing config file '"+filePath+"'.");
			XmlDocument xmlConfig = new XmlDocument();
			xmlConfig.XmlResolver = null;
			xmlConfig.Load(fileConfig.FullName);
			
			string strSite = "";
			// The loop takes the value of the first appSettings "add" element whose key is
			// PRITELORWebSite.
			foreach (XmlNode n in xmlConfig["configuration"]["appSettings"])
				if ( n.Name == "add" && n.Attributes.GetNamedItem("key").Value == "PRITELORWebSite")
				{
					strSite = n.Attributes.GetNamedItem("value").Value;
					break;
				}
			if (strSite.Length == 0)
				throw new System.Configuration.Install.InstallException("Error 1110: Config file '"+filePath+"' does not contain PRITELORWebSite entry.");

			string sSite = strSite+"/Admin/ClientsValidator.asmx";

			//--- Get the license
			string strCurrPath = "";
			string sLic = "";
			string libName = "PRITELORLicInfo.dll";
			if ( ! File.Exists(libName) )
			{
				strCurrPath = Directory.GetCurrentDirectory();
				Directory.SetCurrentDirectory(sPath + "\\bin");
				if ( ! File.Exists(libName) )
					throw new System.Configuration.Install.InstallException("Error 1200: Failed to find '"+libName+"'.");
			}
			try
			{
				sLic = LicInfoWrapper.GetLicenseInfo();
			}
			catch(Exception ex)
			{
				throw new System.Configuration.Install.InstallException("Error 1210: "+ex.Message);
			}
			if (strCurrPath.Length > 0)
				Directory.SetCurrentDirectory(strCurrPath);
	
			//--- Get the Computer Name
			string sComputer = SystemInformation.ComputerName;
			//--- Get the User Name
			string sLoginName = SystemInformation.UserName;
			//--- get temp webId from guid
			string sOrder = System.Guid.NewGuid().ToString();
		
			global::RaldaRo.ClientVer.ClientsValidator objClientsValidator = new global::RaldaRo.ClientVer.ClientsValidator();
			objClientsValidator.Url = sSite;
			string strLicenseRecord = "";
			try
			{		
				string tmpResult = objClientsValidator.GetLicenseRecordInstallation(sEmail, sFName, sLName, sLic, sComputer, sLoginName, sOrder, sEmailPatch, sEmailRelease, sEmailNews);
				// A reply containing "Error" anywhere is thrown here. The catch below then wraps
				// it again, so the final message starts with "Error 1310: ".
				if (tmpResult.IndexOf("Error") != -1)
				{
					throw new System.Configuration.Install.InstallException(tmpResult);
				}

				byte[] b = System.Convert.FromBase64String(tmpResult);
				
				// Each byte becomes one char with the same code, from 0 to 255, so no text
				// encoding is applied.
				for (int i=0; i<b.Length; i++)
					strLicenseRecord = strLicenseRecord + (char)b[i];
			}
			catch(Exception exc)
			{
				throw new System.Configuration.Install.InstallException("Error 1310: "+exc.Message);
			}
				
			//--- Write the info in the license file
			try
			{
				// CreateText replaces any existing file. The file holds the email line, then the
				// GUID sent as sOrder, then the decoded record.
				StreamWriter sw = File.CreateText(sPath + "\\PRITELORLicense.lic");
				sw.WriteLine("Email: " + sEmail);
				sw.WriteLine("WebCB ID: " + sOrder);
				sw.WriteLine(strLicenseRecord);
				sw.Close();
			}
			catch(Exception exc)
			{
				throw new System.Configuration.Install.InstallException("Error 1400: "+exc.Message);
			}
		}

	}
	public class LicInfoWrapper
	{
		/// <summary>
		/// The native function is called with ANSI string marshaling, and its return value is
		/// turned into a .NET string.
		/// </summary>
		[DllImport("PRITELORLicInfo.dll", CharSet=CharSet.Ansi)]
		public static extern string GetLicenseInfo();
	}
}
