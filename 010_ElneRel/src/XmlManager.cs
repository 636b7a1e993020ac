/*
 * Stores and reads a single update-date string as XML. SaveUpdateDate writes a date root with one
 * updateDate child to update.xml under the roaming application data folder. GetUpdateDate loads
 * whatever path it is given and returns that element's text.
 */
using System;
using System.Xml;
using System.IO;
using Galvilix.Utility;

namespace ElneRel
{
	/// <summary>
	/// Summary description for XmlManager.
	/// </summary>
	public class XmlManager
	{
		public static void SaveUpdateDate(string update)
		{
			try
			{
				XmlDocument doc = new XmlDocument();

				XmlElement elemApp = doc.CreateElement("date");
				XmlElement dateUpdate = doc.CreateElement("updateDate");
				dateUpdate.InnerText = update;

				elemApp.AppendChild(dateUpdate);
				doc.AppendChild(elemApp);

                string path = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData );
                path += "\\Gartelix\\Gartelix Share";
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}

				string xmlpath = path + "\\update.xml";
				XmlTextWriter writer = new XmlTextWriter(xmlpath, null);
				writer.Formatting = Formatting.Indented;
				doc.Save(writer);
				writer.Close();
			}
			catch(Exception e)
			{
				DBG.ERROR(e.ToString());
			}
		}
		public static string GetUpdateDate(string path)
		{
			string date = String.Empty;
			try
			{
				XmlTextReader reader = new XmlTextReader(path);
				// Resolution of external entities and DTDs is switched off for both the reader and
				// the document.
				reader.XmlResolver = null;
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(reader);
				XmlNode Node = doc.SelectSingleNode("//updateDate");
				// A file without an updateDate element leaves Node null; the resulting exception
				// is logged and the empty string is returned.
				date = Node.InnerText.ToString();
                reader.Close();
			}
			catch (Exception e)
			{
				DBG.ERROR(e.ToString());
			}
			return date;
		}
	}
}
