using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace BRINENOR.Tools.OrmProfiler.Client.Core {
	/// <summary>
	/// Class which verifies a signed license file and produces the license information stored in it.
	/// </summary>
	internal static class LicenseVerifier {
		#region Class Methods
		/// <summary>
		/// Verifies the specified signed license xml.
		/// </summary>
		/// <param name="signedXml">The signed license xml.</param>
		/// <param name="messageReporterFunc">The func to report messages with.</param>
		/// <param name="errorDisplayFunc">The func to display errors with.</param>
		/// <param name="noLicenseFoundReporterFunc">The func to report a missing license with.</param>
		/// <param name="nullDate">The reference date to check against.</param>
		/// <returns>the license info if the license is valid, otherwise null</returns>
		internal static LicenseInfo Verify(string signedXml, Action<string, string> messageReporterFunc, Action<string, string> errorDisplayFunc, 
										   Action<string, string> noLicenseFoundReporterFunc, DateTime nullDate) {
			SignedXml signatureVerifier = new SignedXml();
			using(RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider()) {
				rsaProvider.FromXmlString("<RSAKeyValue><Modulus>tp9wRCB+73QrGOgPnao2WL6eoz0AdlQNAwUPjdyYrdA6bIHfG2Sl/7yUnl3iWE3wqkOxotmdQqtlHaJ9cDaSO61D8D2vszYN9W5ycUP0uw8QZ2t3TN418tAQA0X9K8AdRZlN80GQUGddGPyU/OmRS0hv3OgHNWNU+004csipMo0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");
				// A null or empty text means no licence file was found. This is reported through
				// its own callback rather than as an invalid signature.
				if(string.IsNullOrEmpty(signedXml)) {
					if(noLicenseFoundReporterFunc != null) {
						noLicenseFoundReporterFunc("No license files found. Please install your ORM Profiler license file in the application's folder and restart the application. If you downloaded the trial version, be sure to request a trial license. You can request one on the ORM Profiler website or by clicking the 'Request Trial License' button below.", "No license file found");
					}
					return null;
				}
				XmlDocument licenseDocument = new XmlDocument();
				// With no resolver, external DTDs or entities referenced by the licence text are
				// not fetched.
				licenseDocument.XmlResolver = null;
				// The signature covers the exact text, so whitespace must stay as loaded or a
				// correctly signed file would fail the check.
				licenseDocument.PreserveWhitespace = true;
				licenseDocument.LoadXml(signedXml);
				XmlNodeList signatureNodes = licenseDocument.GetElementsByTagName("Signature");
				// Only the first Signature element in the document is verified.
				signatureVerifier.LoadXml((XmlElement)signatureNodes[0]);
				if(!signatureVerifier.CheckSignature(rsaProvider)) {
					if(errorDisplayFunc != null) {
						errorDisplayFunc("The license file signature is invalid", "Invalid license file");
					}
					return null;
				}
				LicenseInfo toReturn = LicenseInfo.CreateLicenseInfo(licenseDocument.SelectSingleNode(".//ORMProfilerLicense"));
				// Licences that don't expire skip these checks. An expiring one is rejected if its
				// creation time is after now, its expiration date is before today, or nullDate is
				// later than the current UTC time.
				if(toReturn.Expires) {
					if((toReturn.UtcLicenseCreationDateTime > DateTime.UtcNow) || (toReturn.ExpirationDate < DateTime.Today) || (nullDate > DateTime.Now.ToUniversalTime())) {
						if(messageReporterFunc != null) {
							messageReporterFunc(string.Format("The {0} period has ended as your license has expired.", toReturn.TypeOfLicense.ToString().ToLowerInvariant()), "License expired");
						}
						toReturn = null;
					}
				}
				return toReturn;
			}
		}
		#endregion
	}
}
