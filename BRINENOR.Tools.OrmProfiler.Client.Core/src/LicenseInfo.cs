using System;
using System.Globalization;
using System.Xml;

namespace BRINENOR.Tools.OrmProfiler.Client.Core
{
	/// <summary>
	/// The values of a verified licence: its type and, for an expiring licence, its dates. Created only by the licence
	/// verifier from the signed ORMProfilerLicense element.
	/// </summary>
	public class LicenseInfo
	{
		/// <summary>
		/// Creates the licence info from the signed ORMProfilerLicense element, whose child elements carry the values
		/// under the names of the properties.
		/// </summary>
		/// <param name="licenseNode">The licence element.</param>
		internal static LicenseInfo CreateLicenseInfo(XmlNode licenseNode)
		{
			var toReturn = new LicenseInfo();
			toReturn.TypeOfLicense = (LicenseType)Enum.Parse(typeof(LicenseType), licenseNode["TypeOfLicense"].InnerText);
			toReturn.Expires = XmlConvert.ToBoolean(licenseNode["Expires"].InnerText);
			if(toReturn.Expires)
			{
				toReturn.UtcLicenseCreationDateTime = DateTime.Parse(licenseNode["UtcLicenseCreationDateTime"].InnerText, CultureInfo.InvariantCulture,
																	 DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
				toReturn.ExpirationDate = DateTime.Parse(licenseNode["ExpirationDate"].InnerText, CultureInfo.InvariantCulture).Date;
			}
			return toReturn;
		}

		/// <summary>
		/// Gets the description of the time left before the licence expires, or an empty string for a licence which doesn't expire.
		/// </summary>
		public string GetTimeLeftDescription()
		{
			if(!this.Expires)
			{
				return string.Empty;
			}
			return string.Format("{0} days left", Math.Max(0, (this.ExpirationDate - DateTime.Today).Days));
		}

		/// <summary>Gets whether the licence expires.</summary>
		public bool Expires { get; private set; }
		/// <summary>Gets the UTC moment the licence was created.</summary>
		public DateTime UtcLicenseCreationDateTime { get; private set; }
		/// <summary>Gets the date on which the licence expires.</summary>
		public DateTime ExpirationDate { get; private set; }
		/// <summary>Gets the type of the licence.</summary>
		public LicenseType TypeOfLicense { get; private set; }
	}
}
