// Stands in for the Outlook COM interop assembly (Microsoft.Office.Interop.Outlook). There is no
// Outlook to start here, so creating the Application fails with the COMException that Windows gives
// when Outlook is not installed (REGDB_E_CLASSNOTREG); the other types are only what a contact
// reader touches once it has an Application.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlDefaultFolders
	{
		olFolderDeletedItems = 3,
		olFolderOutbox = 4,
		olFolderSentMail = 5,
		olFolderInbox = 6,
		olFolderCalendar = 9,
		olFolderContacts = 10,
	}

	public class Application
	{
		public Application ()
		{
			throw new COMException("Outlook is not installed (class not registered).", unchecked((int)0x80040154));
		}

		public NameSpace GetNamespace (string type)
		{
			throw new COMException("Outlook is not installed (class not registered).", unchecked((int)0x80040154));
		}
	}

	public interface NameSpace
	{
		MAPIFolder GetDefaultFolder (OlDefaultFolders folder);
	}

	public interface MAPIFolder
	{
		Items Items { get; }
	}

	public interface Items
	{
		int Count { get; }
		object this[object index] { get; }
	}

	public interface ContactItem
	{
		string Email1Address { get; }
	}
}
