// Stand-in for the licence vendor's product-key web service (POST /esellerate/validate, fields
// serial, name, company, publisher). The real service cannot be had, and a stand-in must never
// accept a key: it answers "invalid" to every request.
using System.Collections.Generic;

namespace GalleryServer
{
	public static class LicenseService
	{
		public static string Validate (Dictionary<string, string> fields)
		{
			return "invalid";
		}
	}
}
