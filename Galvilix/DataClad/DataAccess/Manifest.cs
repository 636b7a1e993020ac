using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml;
using Galvilix.DataClad.Providers;

namespace Galvilix.DataClad.DataAccess
{
	/// <summary>What a plan has already sent or received, by local path.</summary>
	public interface IManifest
	{
		bool Contains(string path);
		bool IsUnchanged(string path, long length, DateTime lastWriteTimeUtc);
		void Update(FileInstance inst);
		long GetLastMetadataUpdate(string path);
		void SetMetadata(string path, long mediaUpdateTime, string uploader);
		bool InstanceExists(string title, DateTime pubDate);
		bool SetSelected(string path, bool selected);
		ArrayList GetSelected();
		/// <summary>The selected files' paths (the client's name for GetSelected).</summary>
		ArrayList CreateAndPopulateSelectedFilesTable();
		/// <summary>Takes a file off the selected files (the client deleted it from its share).</summary>
		bool RemoveSelectedFile(string path);
	}

	/// <summary>
	/// The manifest of one plan, kept as an XML file of entries (path, checksum, length, write time,
	/// metadata time, uploader, selected) and saved after every change.
	/// </summary>
	public class Manifest : IManifest
	{
		[Serializable]
		private class Entry
		{
			public string Path;
			public string Checksum = string.Empty;
			public long Length;
			public DateTime LastWriteTimeUtc;
			public long MetadataUpdate;
			public string Uploader = string.Empty;
			public bool Selected;
		}

		private readonly string mFile;
		private readonly Hashtable mEntries = new Hashtable(StringComparer.OrdinalIgnoreCase);
		private readonly object mLock = new object();

		public Manifest(string file)
		{
			mFile = file;
			Load();
		}

		private void Load()
		{
			if (!File.Exists(mFile))
			{
				return;
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(mFile);
			foreach (XmlElement fileNode in doc.DocumentElement.SelectNodes("file"))
			{
				Entry entry = new Entry();
				entry.Path = fileNode.GetAttribute("path");
				entry.Checksum = fileNode.GetAttribute("checksum");
				entry.Length = long.Parse(fileNode.GetAttribute("length"), CultureInfo.InvariantCulture);
				entry.LastWriteTimeUtc = new DateTime(long.Parse(fileNode.GetAttribute("written"), CultureInfo.InvariantCulture), DateTimeKind.Utc);
				entry.MetadataUpdate = long.Parse(fileNode.GetAttribute("metadata"), CultureInfo.InvariantCulture);
				entry.Uploader = fileNode.GetAttribute("uploader");
				entry.Selected = fileNode.GetAttribute("selected") == bool.TrueString;
				mEntries[entry.Path] = entry;
			}
		}

		private void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(mFile));
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("manifest");
			doc.AppendChild(root);
			foreach (Entry entry in mEntries.Values)
			{
				XmlElement fileNode = doc.CreateElement("file");
				fileNode.SetAttribute("path", entry.Path);
				fileNode.SetAttribute("checksum", entry.Checksum ?? string.Empty);
				fileNode.SetAttribute("length", entry.Length.ToString(CultureInfo.InvariantCulture));
				fileNode.SetAttribute("written", entry.LastWriteTimeUtc.Ticks.ToString(CultureInfo.InvariantCulture));
				fileNode.SetAttribute("metadata", entry.MetadataUpdate.ToString(CultureInfo.InvariantCulture));
				fileNode.SetAttribute("uploader", entry.Uploader ?? string.Empty);
				fileNode.SetAttribute("selected", entry.Selected.ToString());
				root.AppendChild(fileNode);
			}
			doc.Save(mFile);
		}

		public bool Contains(string path)
		{
			lock (mLock)
			{
				return mEntries.ContainsKey(path);
			}
		}

		/// <summary>True when the file was recorded with this length and write time.</summary>
		public bool IsUnchanged(string path, long length, DateTime lastWriteTimeUtc)
		{
			lock (mLock)
			{
				Entry entry = (Entry)mEntries[path];
				return entry != null && entry.Length == length && entry.LastWriteTimeUtc == lastWriteTimeUtc;
			}
		}

		public void Update(FileInstance inst)
		{
			lock (mLock)
			{
				Entry entry = (Entry)mEntries[inst.Path] ?? new Entry();
				entry.Path = inst.Path;
				entry.Checksum = inst.Checksum;
				entry.Length = inst.Length;
				entry.LastWriteTimeUtc = inst.LastWriteTimeUtc;
				mEntries[inst.Path] = entry;
				Save();
			}
		}

		public long GetLastMetadataUpdate(string path)
		{
			lock (mLock)
			{
				Entry entry = (Entry)mEntries[path];
				return entry == null ? 0 : entry.MetadataUpdate;
			}
		}

		public void SetMetadata(string path, long mediaUpdateTime, string uploader)
		{
			lock (mLock)
			{
				Entry entry = (Entry)mEntries[path];
				if (entry == null)
				{
					return;
				}
				entry.MetadataUpdate = mediaUpdateTime;
				entry.Uploader = uploader ?? string.Empty;
				Save();
			}
		}

		/// <summary>
		/// True when a file of this name was recorded with this publish time (downloads record the
		/// feed's publish time as their write time).
		/// </summary>
		public bool InstanceExists(string title, DateTime pubDate)
		{
			DateTime pubUtc = pubDate.Kind == DateTimeKind.Local ? pubDate.ToUniversalTime() : pubDate;
			lock (mLock)
			{
				foreach (Entry entry in mEntries.Values)
				{
					if (string.Equals(Path.GetFileName(entry.Path), title, StringComparison.OrdinalIgnoreCase) &&
						Math.Abs((entry.LastWriteTimeUtc - pubUtc).TotalSeconds) < 1)
					{
						return true;
					}
				}
			}
			return false;
		}

		public bool SetSelected(string path, bool selected)
		{
			lock (mLock)
			{
				Entry entry = (Entry)mEntries[path];
				if (entry == null)
				{
					return false;
				}
				entry.Selected = selected;
				Save();
				return true;
			}
		}

		public ArrayList CreateAndPopulateSelectedFilesTable()
		{
			return GetSelected();
		}

		public bool RemoveSelectedFile(string path)
		{
			return SetSelected(path, false);
		}

		public ArrayList GetSelected()
		{
			ArrayList list = new ArrayList();
			lock (mLock)
			{
				foreach (Entry entry in mEntries.Values)
				{
					if (entry.Selected)
					{
						list.Add(entry.Path);
					}
				}
			}
			return list;
		}
	}
}
