// Stand-in for the maker's registration service, <PRITELORWebSite>/Admin/ClientsValidator.asmx,
// which can't be had here. It answers the proxy's SOAP 1.1 call GetLicenseRecordInstallation and, as
// it stands in for a licence server, always refuses: it never answers a licence record.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace Stubs
{
	public static class RegistrationService
	{
		const string Ns = "http://www.registration-service.example/Admin";
		const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";

		// Listens on the address that web.config, beside this program, names.
		public static HttpListener Start()
		{
			XmlDocument config = new XmlDocument();
			config.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web.config"));
			string site = config.SelectSingleNode("/configuration/appSettings/add[@key='PRITELORWebSite']/@value").Value;
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(site + "/Admin/");
			listener.Start();
			new Thread(() => Serve(listener)) { IsBackground = true }.Start();
			return listener;
		}

		public static void Main()
		{
			Start();
			Console.WriteLine("The registration service stand-in is listening; stop it with Ctrl+C.");
			Thread.Sleep(Timeout.Infinite);
		}

		static void Serve(HttpListener listener)
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					// The listener was closed.
					return;
				}
				using (HttpListenerResponse response = context.Response)
				{
					XmlElement call = ReadCall(context.Request);
					if (call == null)
					{
						response.StatusCode = 404;
						continue;
					}
					string refusal = "Error: no licence record is issued for " + call["sEmail", Ns].InnerText
						+ " (hardware: " + call["sHardware", Ns].InnerText + ").";
					response.ContentType = "text/xml; charset=utf-8";
					using (XmlWriter writer = XmlWriter.Create(response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
					{
						writer.WriteStartElement("soap", "Envelope", Soap);
						writer.WriteStartElement("soap", "Body", Soap);
						writer.WriteStartElement("GetLicenseRecordInstallationResponse", Ns);
						writer.WriteElementString("GetLicenseRecordInstallationResult", Ns, refusal);
					}
				}
			}
		}

		// The GetLicenseRecordInstallation element of a SOAP 1.1 request to ClientsValidator.asmx with
		// all ten fields, or null for any other request.
		static XmlElement ReadCall(HttpListenerRequest request)
		{
			if (request.HttpMethod != "POST" || request.Url.AbsolutePath != "/Admin/ClientsValidator.asmx"
				|| request.Headers["SOAPAction"] != "\"" + Ns + "/GetLicenseRecordInstallation\"")
				return null;
			XmlDocument soap = new XmlDocument();
			try
			{
				soap.Load(request.InputStream);
			}
			catch (XmlException)
			{
				return null;
			}
			XmlElement body = soap.DocumentElement?["Body", Soap];
			XmlElement call = body?["GetLicenseRecordInstallation", Ns];
			foreach (string field in new[] { "sEmail", "sFirstName", "sLastName", "sHardware", "sComputer", "sLoginName", "sOrder", "sEmailPatch", "sEmailRelease", "sEmailNews" })
				if (call?[field, Ns] == null)
					return null;
			return call;
		}
	}
}
