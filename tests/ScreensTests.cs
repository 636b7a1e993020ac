using System;
using System.Reflection;
using System.Windows.Forms;
using Galvilix.Utility;
using Gartelix.Client.AutoShare;
using Xunit;

namespace Gartelix.Tests
{
	/// <summary>The client's screens that the tray reaches, against the stand-in gallery server.</summary>
	[Collection("GalleryServer")]
	public class ScreensTests
	{
		readonly GalleryServerFixture mServer;

		public ScreensTests (GalleryServerFixture server)
		{
			mServer = server;
		}

		static T Field<T> (object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>The tray's Registration dialog: a changed name is saved on the server and kept locally.</summary>
		[Fact]
		public void AccountDialogSavesChangedNameOnServer ()
		{
			string user = "reg" + Guid.NewGuid().ToString("N").Substring(0, 8);
			GalleryServerFixture.SignUpAndIn(user, user + "@example.com", "secret-" + user);
			ConfigManager.Instance.FirstName = "First " + user;
			ConfigManager.Instance.LastName = "Last";

			using (RegistrationInfo dialog = new RegistrationInfo()) {
				dialog.Show();
				Assert.Equal("First " + user, Field<TextBox>(dialog, "mFirstNameTextBox").Text);
				Field<TextBox>(dialog, "mFirstNameTextBox").Text = "Ada";
				Field<TextBox>(dialog, "mLastNameTextBox").Text = "Lovelace";
				Field<Button>(dialog, "mSaveBtn").PerformClick();
			}

			Assert.Equal("Ada", ConfigManager.Instance.FirstName);
			using (WebClientManager web = new WebClientManager()) {
				ResponseParser info = new ResponseParser(web.DoGetUserInformationFromServer(user, 3));
				Assert.Equal("Ada", info.getUserFirstName());
				Assert.Equal("Lovelace", info.getUserLastName());
			}
		}
	}
}
