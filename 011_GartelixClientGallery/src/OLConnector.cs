using System;
using System.Collections;
using Microsoft.Office.Interop.Outlook;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    /// <summary>Raised after each Outlook item is read.</summary>
    public delegate void OutlookItemProcessed();

    /// <summary>One contact read from Outlook.</summary>
    public class Contacts
    {
        private string mEmail;

        public Contacts(string email)
        {
            mEmail = email ?? string.Empty;
        }

        public string getEmail()
        {
            return mEmail;
        }
    }

    /// <summary>
    /// Reads the user's contacts from Outlook over COM. Without Outlook (or when it refuses) the
    /// folder has no items and the list is empty.
    /// </summary>
    public class OLConnector
    {
        public event OutlookItemProcessed ItemProcessed;

        private MAPIFolder GetFolder(OlDefaultFolders folder)
        {
            Application outlook = new Application();
            return outlook.GetNamespace("MAPI").GetDefaultFolder(folder);
        }

        public int getFolderCount(OlDefaultFolders folder)
        {
            try
            {
                return GetFolder(folder).Items.Count;
            }
            catch (System.Exception e)
            {
                DBG.INFO("OLConnector::getFolderCount - " + e.Message);
                return 0;
            }
        }

        /// <summary>The contacts with an e-mail address, as Contacts.</summary>
        public ArrayList getContactList()
        {
            ArrayList list = new ArrayList();
            try
            {
                Items items = GetFolder(OlDefaultFolders.olFolderContacts).Items;
                // Outlook's collections count from 1.
                for (int i = 1; i <= items.Count; i++)
                {
                    ContactItem contact = items[i] as ContactItem;
                    if (contact != null && !string.IsNullOrEmpty(contact.Email1Address))
                        list.Add(new Contacts(contact.Email1Address));
                    if (ItemProcessed != null)
                        ItemProcessed();
                }
            }
            catch (System.Exception e)
            {
                DBG.INFO("OLConnector::getContactList - " + e.Message);
            }
            return list;
        }
    }
}
