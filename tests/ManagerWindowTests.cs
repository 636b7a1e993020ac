using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Galvilix.Utility;
using Gartelix.Client.AutoShare;
using Gartelix.Client.Gallery;
using Xunit;

namespace Gartelix.Tests
{
	/// <summary>
	/// Works the manager window (GalleryMainFormEx) of the client that ClientHost runs, inside the
	/// client's application domain: its controls are clicked on the window's thread, and a modal
	/// screen is worked from here while the window's thread runs it.
	/// </summary>
	public class ManagerDriver : MarshalByRefObject
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		AutoShareMonitorShell mShell;

		public override object InitializeLifetimeService ()
		{
			return null;
		}

		public ManagerDriver ()
		{
			foreach (Form form in Application.OpenForms) {
				if (form is AutoShareMonitorShell)
					mShell = (AutoShareMonitorShell)form;
			}
		}

		static object Get (object owner, string name)
		{
			return owner.GetType().GetField(name, Any).GetValue(owner);
		}

		static object Call (object owner, string name, params object[] args)
		{
			return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
		}

		T Ui<T> (Func<T> work)
		{
			return (T)mShell.Invoke(work);
		}

		void Ui (MethodInvoker work)
		{
			mShell.Invoke(work);
		}

		GalleryMainFormEx Window {
			get { return mShell.ManagerWindow; }
		}

		MainGalleryCtrlEx Gallery {
			get { return (MainGalleryCtrlEx)Get(Window, "mGallery"); }
		}

		static IEnumerable<T> All<T> (Control parent) where T : Control
		{
			foreach (Control child in parent.Controls) {
				if (child is T)
					yield return (T)child;
				foreach (T grandChild in All<T>(child))
					yield return grandChild;
			}
		}

		/// <summary>A modal screen of this type once it is open (null after the wait).</summary>
		T WaitForm<T> (int seconds) where T : Form
		{
			DateTime until = DateTime.Now.AddSeconds(seconds);
			while (DateTime.Now < until) {
				T found = Ui(delegate {
					foreach (Form form in Application.OpenForms) {
						if (form is T && form.Visible)
							return (T)form;
					}
					return null;
				});
				if (found != null)
					return found;
				Thread.Sleep(250);
			}
			return null;
		}

		bool WaitClosed (Form form, int seconds)
		{
			DateTime until = DateTime.Now.AddSeconds(seconds);
			while (DateTime.Now < until) {
				if (Ui(delegate { return form.IsDisposed || !form.Visible; }))
					return true;
				Thread.Sleep(250);
			}
			return false;
		}

		/// <summary>Waits for the client's first pass over the server, which puts the signed-in user in the gallery cache.</summary>
		public void WaitFirstServerPass (int seconds)
		{
			DateTime until = DateTime.Now.AddSeconds(seconds);
			while (GalleryCacheManager.Instance.GetGalleryUserInfo(ConfigManager.Instance.UserName) == null && DateTime.Now < until)
				Thread.Sleep(250);
		}

		/// <summary>The tray's "Open Manager"; the circles of the left navigation as owner/share.</summary>
		public string[] OpenManager ()
		{
			Ui(delegate {
				foreach (MenuItem item in mShell.NotifyIcon.ContextMenu.MenuItems) {
					if (item.Text.StartsWith("Open"))
						item.PerformClick();
				}
			});
			return Circles();
		}

		public string Describe (string owner, string share)
		{
			return Ui(delegate {
				string text = " circles:" + string.Join(",", Circles()) + " user:" + ConfigManager.Instance.UserName;
				GallerySharingCircle c = GalleryCacheManager.Instance.GetGallerySharingCircle(owner, share);
				text += " circle:" + (c == null ? "null" : c.ShareId + " perm " + c.ShareSummaryInfo.share_perm + " guid " + c.ShareSummaryInfo.share_guid);
				List<GalleryFileInfo> files = c == null ? null : GalleryCacheManager.Instance.GetShareFilesList(c.ShareId);
				text += " files:" + (files == null ? "null" : files.Count.ToString());
				foreach (Form f in Application.OpenForms)
					text += " form:" + f.GetType().Name + "/" + f.Visible;
				return text;
			});
		}

		public void CloseManager ()
		{
			Ui(delegate { Window.Close(); });
		}

		/// <summary>The first file of the shown circle in the preview; its title.</summary>
		public string Preview ()
		{
			return Ui(delegate {
				Gallery.SelectFirstItem();
				Call(Gallery, "Control_GalleryOptionsClicked", GalleryActionOptions.ShowPreview);
				ImagePreviewCtrlEx preview = (ImagePreviewCtrlEx)Get(Gallery, "mImagePreviewCtrl");
				return preview.Visible ? preview.ImageFileName : null;
			});
		}

		/// <summary>The preview's ">" button; the title then shown.</summary>
		public string PreviewNext ()
		{
			return Ui(delegate {
				ImagePreviewCtrlEx preview = (ImagePreviewCtrlEx)Get(Gallery, "mImagePreviewCtrl");
				preview.ImagePreviewRight();
				return preview.ImageFileName;
			});
		}

		/// <summary>Types a comment and a tag and picks a rating in the preview; what the preview then shows.</summary>
		public string[] AddNotes (string comment, string tag, int rating)
		{
			return Ui(delegate {
				ImagePreviewCtrlEx preview = (ImagePreviewCtrlEx)Get(Gallery, "mImagePreviewCtrl");
				((TextBox)Get(preview, "mCommentText")).Text = comment;
				Call(preview, "AddComment");
				((TextBox)Get(preview, "mTagText")).Text = tag;
				Call(preview, "AddTag");
				((NumericUpDown)Get(preview, "mRatingValue")).Value = rating;
				Call(preview, "AddRating");
				List<string> shown = new List<string>();
				foreach (object item in ((ListBox)Get(preview, "mCommentsList")).Items)
					shown.Add(item.ToString());
				shown.Add(((Label)Get(preview, "mTagsLabel")).Text);
				shown.Add(((Label)Get(preview, "mRatingLabel")).Text);
				return shown.ToArray();
			});
		}

		/// <summary>A circle's menu item, whose form opens modally; the form once open.</summary>
		T OpenFromMenu<T> (string owner, string share, GalleryActionOptions option) where T : Form
		{
			mShell.BeginInvoke(new MethodInvoker(delegate { Call(Window, "DoShareAction", ShareRow(owner, share), option); }));
			return WaitForm<T>(20);
		}

		/// <summary>
		/// "Change Permissions": the options shown as chosen when it opens, then who may view (1 the
		/// people invited, 2 anyone) and who may add (3 the people invited, 4 only the owner), saved;
		/// the circle's is_public/share_perm afterwards in the gallery cache and the gallery database.
		/// </summary>
		public string ChangePermissions (string owner, string share, int view, int add)
		{
			SharePermissionsForm form = OpenFromMenu<SharePermissionsForm>(owner, share, GalleryActionOptions.SharePermission);
			string shown = Ui(delegate {
				string chosen = string.Empty;
				for (int option = 1; option <= 4; option++)
					chosen += ((RadioButton)Get(form, "mRadioButton" + option)).Checked ? option.ToString() : string.Empty;
				Call(form, "LabelOption" + view + "_Click", null, EventArgs.Empty);
				Call(form, "LabelOption" + add + "_Click", null, EventArgs.Empty);
				Call(form, "btnSave_Click", null, EventArgs.Empty);
				return chosen;
			});
			WaitClosed(form, 30);
			// read on the window's thread, once it has finished what follows the form's closing
			return Ui(delegate {
				ShareSummary cached = GalleryCacheManager.Instance.GetGallerySharingCircle(owner, share).ShareSummaryInfo;
				ShareSummary stored = mShell.GetGallerySharingCircles().Find(delegate (GallerySharingCircle c) {
					return c.ShareSummaryInfo.user_name == owner && c.ShareSummaryInfo.share_name == share;
				}).ShareSummaryInfo;
				return string.Format("shown {0}, cache {1}/{2}, db {3}/{4}", shown, cached.is_public, cached.share_perm, stored.is_public, stored.share_perm);
			});
		}

		/// <summary>The circle menu's "Add Photos or Videos" (a right click on the circle), given the files, then OK.</summary>
		public void AddFiles (string owner, string share, params string[] files)
		{
			ShareTitleCtrlEx row = ShareRow(owner, share);
			ToolStripMenuItem item = (ToolStripMenuItem)Get(row, "mnuAddPhotos");
			if (!Ui(delegate {
				Call(row, "ShareTitleCtrlEx_MouseDown", row, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
				return item.Enabled;
			}))
				throw new InvalidOperationException("Add Photos or Videos is disabled");
			mShell.BeginInvoke(new MethodInvoker(item.PerformClick));
			AddMoreFilesForm form = WaitForm<AddMoreFilesForm>(20);
			CreateSharingCircleCtrl drop = (CreateSharingCircleCtrl)Get(form, "mCreateSharingCircleCtrl");
			Ui(delegate { Call(drop, "DragAndDropFiles", new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy)); });
			// the files are added by a thread of the form's control
			for (DateTime until = DateTime.Now.AddSeconds(20); DateTime.Now < until && Ui(delegate { return drop.GalleryFileMetadataList == null || drop.GalleryFileMetadataList.Count < files.Length; }); )
				Thread.Sleep(250);
			Ui(delegate { Call(form, "btnSave_Click", null, EventArgs.Empty); });
			WaitClosed(form, 10);
		}

		/// <summary>The gallery's search box given the text and the option, then Enter; the files shown once "Searching..." is gone (null while it stays).</summary>
		public string[] Search (string text, GallerySearchOptions option)
		{
			TopHoverCtrlOne bar = (TopHoverCtrlOne)Get(Gallery, "topHoverCtrlOne1");
			Label searching = (Label)Get(bar, "mSearchingLabel");
			Ui(delegate {
				((TextBox)Get(bar, "mSearchText")).Text = text;
				((ComboBox)Get(bar, "mSearchOption")).SelectedIndex = (int)option;
				Call(bar, "mSearchText_KeyDown", null, new KeyEventArgs(Keys.Enter));
			});
			for (DateTime until = DateTime.Now.AddSeconds(20); DateTime.Now < until && Ui(delegate { return searching.Visible; }); )
				Thread.Sleep(250);
			return Ui(delegate { return searching.Visible; }) ? null : GalleryFiles(0, 0);
		}

		/// <summary>The news feed items in the gallery database, as the client reads them at its start: event code and share name.</summary>
		public string[] StoredFeeds ()
		{
			List<string> names = new List<string>();
			foreach (ShareFeed feed in ((GalleryDBManager)Get(mShell, "mGalleryDB")).GetShareFeedList())
				names.Add(feed.EventCode + " " + feed.ShareName);
			return names.ToArray();
		}

		/// <summary>"View / Edit Members", then the invitees page's add: the address picked in the invitees form.</summary>
		public void Invite (string owner, string share, string email)
		{
			Ui(delegate { Call(Window, "DoShareAction", ShareRow(owner, share), GalleryActionOptions.EditMembers); });
			mShell.BeginInvoke(new MethodInvoker(delegate { ((InviteesListCtrl)Get(Gallery, "mInviteesListCtrl")).OpenAddInviteesForm(); }));
			AddInviteesForm form = WaitForm<AddInviteesForm>(20);
			Ui(delegate {
				Call(form, "btnShare_Click", null, EventArgs.Empty);
				EmailItemCtrl item = new EmailItemCtrl(CheckBoxType.EmailAddress, email);
				item.Name = email;
				((EmailSelectionCtrl)Get(form, "mEmailSelectionCtrl")).AddSelectedEmail(item);
				Call(form, "btnSave_Click", null, EventArgs.Empty);
			});
			WaitClosed(form, 30);
		}

		/// <summary>The filter screen's answer for a circle, to download only photos with these tags, as the window takes it; the tags of the filter that the gallery keeps and its filter screen reads back.</summary>
		public string FilterByTags (string owner, string share, string tags)
		{
			AutoDownloadFileFilterInfo filter = new AutoDownloadFileFilterInfo();
			filter.Photo.ShareOwner = owner;
			filter.Photo.ShareName = share;
			filter.Photo.FilterOption = AutoDownloadFilterOptions.ByAttribute;
			filter.Photo.TagsEnabled = true;
			filter.Photo.Tags = tags;
			filter.Photo.Rating = "0";
			filter.Photo.Filesize = "0";
			Ui(delegate { Call(Window, "mGallery_OnShareFilterUpdated", filter); });
			XmlDocument kept = new XmlDocument();
			kept.LoadXml(GalleryCacheManager.Instance.GetGallerySharingCircle(owner, share).ShareSummaryInfo.filter_text);
			return kept.SelectSingleNode("//f/t").InnerText;
		}

		/// <summary>The gallery's delete on its first file, answered Yes; the files shown afterwards.</summary>
		public string[] DeleteFirstFile ()
		{
			mShell.BeginInvoke(new MethodInvoker(delegate {
				Gallery.SelectFirstItem();
				Call(Gallery, "Control_GalleryOptionsClicked", GalleryActionOptions.DeleteFile);
			}));
			MessageBoxEx box = WaitForm<MessageBoxEx>(20);
			Ui(delegate {
				box.DialogResult = DialogResult.Yes;
				box.Close();
			});
			WaitClosed(box, 10);
			Thread.Sleep(1000);
			return GalleryFiles(0, 0);
		}

		public string[] Circles ()
		{
			return Ui(delegate {
				List<string> names = new List<string>();
				foreach (ShareTitleCtrlEx share in All<ShareTitleCtrlEx>((Control)Get(Window, "mLeftNavigation")))
					names.Add(share.OwnerName + "/" + share.ShareName);
				return names.ToArray();
			});
		}

		ShareTitleCtrlEx ShareRow (string owner, string share)
		{
			foreach (ShareTitleCtrlEx row in All<ShareTitleCtrlEx>((Control)Get(Window, "mLeftNavigation"))) {
				if (row.OwnerName == owner && row.ShareName == share)
					return row;
			}
			throw new ArgumentException("no circle " + owner + "/" + share);
		}

		/// <summary>Clicks a circle in the left navigation; the names of its files in the gallery (waits for count of them).</summary>
		public string[] ShowShare (string owner, string share, int count, int seconds)
		{
			Ui(delegate { ShareRow(owner, share).PerformControlClick(ShareRow(owner, share)); });
			return GalleryFiles(count, seconds);
		}

		public string[] GalleryFiles (int count, int seconds)
		{
			DateTime until = DateTime.Now.AddSeconds(seconds);
			string[] names;
			do {
				names = Ui(delegate {
					List<string> found = new List<string>();
					foreach (GalleryImageItemEx item in All<GalleryImageItemEx>(Gallery)) {
						if (item.GetGalleryFileInfo() != null)
							found.Add(item.GetGalleryFileInfo().FileName);
					}
					return found.ToArray();
				});
				if (names.Length >= count)
					break;
				Thread.Sleep(500);
			} while (DateTime.Now < until);
			return names;
		}

		/// <summary>Files dropped onto the circle's gallery; false when the gallery refuses them.</summary>
		public bool DropOnGallery (params string[] files)
		{
			Control panel = (Control)Get(Gallery, "mShareGalleryPanel");
			return Ui(delegate {
				DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
				Call(Gallery, "mShareGalleryPanel_DragEnter", panel, e);
				if (!panel.AllowDrop || e.Effect == DragDropEffects.None)
					return false;
				Call(Gallery, "mShareGalleryPanel_DragDrop", panel, e);
				return true;
			});
		}

		public bool GalleryAddFilesShown ()
		{
			return Ui(delegate { return ((Control)Get(Get(Gallery, "topHoverCtrlOne1"), "mAddFilesButton")).Visible; });
		}

		public bool HasShell {
			get { return mShell != null; }
		}

		/// <summary>The sign-up / sign-in screen, as the tray's registration opens it.</summary>
		public void OpenSignInScreen ()
		{
			mShell.BeginInvoke(new MethodInvoker(delegate { mShell.ShowRegisterUserForm(); }));
		}

		/// <summary>The open screen's sign-up page, filled and confirmed; its status line, and whether it closed signed up.</summary>
		public string SignUp (string email, string userName, string password, out bool done)
		{
			RegisterGalleryUser form = WaitForm<RegisterGalleryUser>(60);
			Ui(delegate {
				CreateUserCtrl create = (CreateUserCtrl)Get(form, "createUserCtrl");
				create.mTextEmail.Text = email;
				create.mUserName.Text = userName;
				create.mTextPass.Text = password;
				create.mTextConfirm.Text = password;
				Call(form, "btnOK_Click", null, EventArgs.Empty);
			});
			return Confirmed(form, out done);
		}

		/// <summary>The open screen's sign-in page, filled and confirmed; its status line, and whether it closed signed in.</summary>
		public string SignIn (string userName, string password, out bool done)
		{
			RegisterGalleryUser form = WaitForm<RegisterGalleryUser>(60);
			Ui(delegate {
				Call(form, "createUserCtrl_OnSignInUserClicked", null, null);
				UserLoginCtrl login = (UserLoginCtrl)Get(form, "userLoginCtrl");
				login.mTextEmail.Text = userName;
				login.mTextPass.Text = password;
				Call(form, "btnOK_Click", null, EventArgs.Empty);
			});
			return Confirmed(form, out done);
		}

		string Confirmed (RegisterGalleryUser form, out bool done)
		{
			done = WaitClosed(form, 5);
			string status = Ui(delegate { return ((EmbosedLabel)Get(form, "mStatusCtrl")).LabelText; });
			if (!done)
				Ui(delegate { Call(form, "btnQuit_Click", null, EventArgs.Empty); });
			return status;
		}

		/// <summary>A click on the manager's toolbar over its caption (Create or Join), which must show in full.</summary>
		void ClickToolbar (string caption)
		{
			Ui(delegate {
				Control tool = (Control)Get(Window, "mShareTool");
				foreach (EmbosedLabel label in All<EmbosedLabel>(tool)) {
					if (label.LabelText != caption)
						continue;
					if (label.Bottom > tool.Height)
						throw new InvalidOperationException(caption + " is cut off");
					Call(tool.GetChildAtPoint(new System.Drawing.Point(label.Left + label.Width / 2, label.Top - 10), GetChildAtPointSkip.Invisible), "OnClick", EventArgs.Empty);
				}
			});
		}

		/// <summary>The manager's Join button: the circles the wizard offers as owner/share; the one given is joined into the folder.</summary>
		public string[] JoinShare (string owner, string share, string folder)
		{
			ClickToolbar("Join");
			GalleryJoinShareWizard wizard = WaitForm<GalleryJoinShareWizard>(30);
			return Ui(delegate {
				ListBox list = (ListBox)Get(wizard.mJoinSharingCircleCtrl, "mSharesList");
				List<string> offered = new List<string>();
				foreach (ShareSummary summary in list.Items) {
					offered.Add(summary.user_name + "/" + list.GetItemText(summary));
					if (summary.user_name == owner && summary.share_name == share)
						list.SelectedItem = summary;
				}
				((TextBox)Get(wizard.mJoinSharingCircleCtrl, "mFolderText")).Text = folder;
				Call(wizard, list.SelectedItem != null ? "btnBackOrNext_Click" : "btnCancelOrNext_Click", null, EventArgs.Empty);
				return offered.ToArray();
			});
		}

		/// <summary>
		/// The manager's Create button: the wizard, given a name and the folder's files, then Next
		/// and Finish; the wizard's status line when it stays open, else null.
		/// </summary>
		public string CreateShare (string name, string folder)
		{
			ClickToolbar("Create");
			GalleryCreateShareWizard wizard = WaitForm<GalleryCreateShareWizard>(20);
			Ui(delegate {
				((TextBox)Get(wizard.mCreateSharingCircleCtrl, "textBox1")).Text = name;
				if (folder != null) {
					DataObject data = new DataObject(DataFormats.FileDrop, new string[] { folder });
					Call(wizard.mCreateSharingCircleCtrl, "DragAndDropFiles", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
				}
			});
			// the files are added by a thread of the wizard
			DateTime until = DateTime.Now.AddSeconds(20);
			int count = folder != null ? Directory.GetFiles(folder).Length : 0;
			while (DateTime.Now < until && Ui(delegate { return wizard.GetReferenceObject().SharingCircleMetadata.Count < count; }))
				Thread.Sleep(250);
			Ui(delegate { Call(wizard, "btnBackOrNext_Click", null, EventArgs.Empty); });
			if (Ui(delegate { return wizard.mCurrentStep == CreateShareWizardSteps.InviteFriends; }))
				Ui(delegate { Call(wizard, "btnCancelOrNext_Click", null, EventArgs.Empty); });
			if (WaitClosed(wizard, 60))
				return null;
			string status = Ui(delegate { return ((EmbosedLabel)Get(wizard, "mStatusCtrl")).LabelText; });
			Ui(delegate { wizard.Close(); });
			return status;
		}
	}

	/// <summary>Another user of the stand-in server, signed in inside an application domain with a settings folder of its own.</summary>
	public class OtherUser : MarshalByRefObject
	{
		public override object InitializeLifetimeService ()
		{
			return null;
		}

		public static OtherUser Start (string serverUrl)
		{
			string config = Path.Combine(TestPaths.NewTempDir(), "other.config");
			File.WriteAllText(config, "<configuration><appSettings><add key=\"ProductName\" value=\"Other User\" /></appSettings></configuration>");
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = Path.GetDirectoryName(typeof(OtherUser).Assembly.Location);
			setup.ConfigurationFile = config;
			OtherUser other = (OtherUser)AppDomain.CreateDomain("OtherUser", null, setup).CreateInstanceAndUnwrap(typeof(OtherUser).Assembly.FullName, typeof(OtherUser).FullName);
			other.Connect(serverUrl);
			return other;
		}

		void Connect (string serverUrl)
		{
			GalleryServerFixture.Connect(serverUrl);
		}

		/// <summary>A new user's share that invites the address, who may add to it, with the photo uploaded.</summary>
		public void ShareWith (string user, string share, string invite, string photo)
		{
			GalleryServerFixture.SignUpAndIn(user, user + "@example.com", "secret");
			using (WebClientManager web = new WebClientManager()) {
				Assert.True(new ResponseParser(web.DoCreateShare(user + "@example.com", share, string.Empty, invite, "Look", "Hello",
					"3", "0", 0, string.Empty, string.Empty, string.Empty, true, false, 3)).isValidStatus());
				// the client keeps one news item per circle and second: the invitation and the upload are a second apart
				Thread.Sleep(1100);
				Assert.True(new ResponseParser(web.DoUploadFile(user, share, photo, string.Empty, string.Empty, string.Empty, 3)).isValidStatus());
			}
		}

		/// <summary>The user's share, now with only its owner adding ("Only you", share_perm "1").</summary>
		public void LetOnlyOwnerAdd (string user, string share)
		{
			using (WebClientManager web = new WebClientManager()) {
				Assert.True(new ResponseParser(web.DoCreateShare(user + "@example.com", share, string.Empty, string.Empty, string.Empty, string.Empty, "1", "0")).isValidStatus());
			}
		}
	}

	/// <summary>The manager window opened from the tray of the running client, against the stand-in gallery server.</summary>
	[Collection("GalleryServer")]
	public class ManagerWindowTests : IClassFixture<ClientHost>
	{
		static string sOwnShare;
		readonly GalleryServerFixture mServer;
		readonly ClientHost mHost;
		readonly ManagerDriver mDriver;

		public ManagerWindowTests (GalleryServerFixture server, ClientHost host)
		{
			mServer = server;
			mHost = host;
			host.EnsureStarted(server);
			mDriver = host.Create<ManagerDriver>();
			mDriver.WaitFirstServerPass(60);
			mDriver.OpenManager();
		}

		static string Unique (string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 6);
		}

		static string NewPhotoFolder (params string[] names)
		{
			string folder = TestPaths.NewTempDir();
			foreach (string name in names) {
				using (System.Drawing.Bitmap photo = new System.Drawing.Bitmap(32, 24)) {
					photo.SetPixel(1, 1, System.Drawing.Color.FromArgb(name.GetHashCode()));
					photo.Save(Path.Combine(folder, name), System.Drawing.Imaging.ImageFormat.Jpeg);
				}
			}
			return folder;
		}

		static string Digest (string owner, string share)
		{
			using (WebClientManager web = new WebClientManager())
				return web.DoGetShareDigest(owner, share, 0, 1) ?? string.Empty;
		}

		/// <summary>Polls the server's digest of a circle until it holds (or, with present false, lacks) the text.</summary>
		static bool WaitDigest (string owner, string share, string text, bool present, int seconds)
		{
			DateTime until = DateTime.Now.AddSeconds(seconds);
			while (Digest(owner, share).Contains(text) != present) {
				if (DateTime.Now > until)
					return false;
				Thread.Sleep(1000);
			}
			return true;
		}

		/// <summary>The user's circle made with the manager's create wizard on a folder of two photos (once a run).</summary>
		string OwnShare ()
		{
			if (sOwnShare == null) {
				string name = Unique("Trip");
				Assert.Null(mDriver.CreateShare(name, NewPhotoFolder("dune.jpg", "palm.jpg")));
				sOwnShare = name;
			}
			return sOwnShare;
		}

		[Fact]
		public void CreateShareOnFolderUploadsItsPhotos ()
		{
			Assert.Contains("name", mDriver.CreateShare(string.Empty, null));

			string name = OwnShare();
			Assert.Contains(mHost.User + "/" + name, mDriver.Circles());
			Assert.True(WaitDigest(mHost.User, name, "dune.jpg", true, 90), Digest(mHost.User, name));
		}

		[Fact]
		public void OpenManagerShowsCirclesAndTheirFiles ()
		{
			string name = OwnShare();
			Assert.True(WaitDigest(mHost.User, name, "palm.jpg", true, 90));
			mDriver.CloseManager();

			Assert.Contains(mHost.User + "/" + name, mDriver.OpenManager());
			Assert.True(mDriver.ShowShare(mHost.User, name, 2, 30).Length > 0, mDriver.Describe(mHost.User, name));
			Assert.Contains("palm.jpg", mDriver.ShowShare(mHost.User, name, 2, 30));
		}

		[Fact]
		public void SignUpScreenRefusesBadEmail ()
		{
			bool done;
			mDriver.OpenSignInScreen();
			Assert.Contains("E-mail", mDriver.SignUp("not-an-address", Unique("signup"), "secret1", out done));
			Assert.False(done);
		}

		[Fact]
		public void CommentTagAndRatingShowAndReachServer ()
		{
			string name = OwnShare();
			mDriver.ShowShare(mHost.User, name, 2, 30);
			Assert.NotNull(mDriver.Preview());
			Assert.True(WaitDigest(mHost.User, name, "palm.jpg", true, 90));

			string[] shown = mDriver.AddNotes("Lovely light", "sunset", 4);
			Assert.Contains(shown, delegate (string line) { return line.EndsWith(": Lovely light"); });
			Assert.Contains("sunset", shown[shown.Length - 2]);
			Assert.Contains("4.0", shown[shown.Length - 1]);
			string digest = Digest(mHost.User, name);
			Assert.Contains("Lovely light", digest);
			Assert.Contains("sunset", digest);

			// an empty comment is not sent
			Assert.Equal(shown.Length, mDriver.AddNotes(string.Empty, string.Empty, 4).Length);
		}

		[Fact]
		public void PreviewStepsThroughTheCirclesImages ()
		{
			string name = OwnShare();
			mDriver.ShowShare(mHost.User, name, 2, 30);
			string first = mDriver.Preview();
			Assert.NotNull(first);
			Assert.NotEqual(first, mDriver.PreviewNext());
		}

		[Fact]
		public void ChangePermissionReachesServer ()
		{
			string name = OwnShare();
			// the wizard made the circle on the server with its defaults: only the people invited view it, and they may add
			Assert.Equal("0/3", ServerPermissions(name));

			Assert.Equal("shown 13, cache 1/1, db 1/1", mDriver.ChangePermissions(mHost.User, name, 2, 4));
			Assert.Equal("1/1", ServerPermissions(name));
			Assert.Equal("shown 24, cache 0/3, db 0/3", mDriver.ChangePermissions(mHost.User, name, 1, 3));
			Assert.Equal("0/3", ServerPermissions(name));
		}

		string ServerPermissions (string name)
		{
			using (WebClientManager web = new WebClientManager()) {
				ShareSummary summary = new ResponseParser(web.DoGetShareSummary(mHost.User, name, 1)).getShareInfo()[0];
				return summary.is_public + "/" + summary.share_perm;
			}
		}

		[Fact]
		public void AddPhotosToCircleUploadsThem ()
		{
			string name = OwnShare();
			mDriver.AddFiles(mHost.User, name, Path.Combine(NewPhotoFolder("reef.jpg"), "reef.jpg"));
			Assert.True(WaitDigest(mHost.User, name, "reef.jpg", true, 90), Digest(mHost.User, name));
			Assert.Contains("reef.jpg", mDriver.ShowShare(mHost.User, name, 3, 60));
		}

		[Fact]
		public void DownloadFilterByTagsIsKept ()
		{
			Assert.Equal("sea & sand", mDriver.FilterByTags(mHost.User, OwnShare(), "sea & sand"));
		}

		[Fact]
		public void SearchShowsMatchingFiles ()
		{
			string name = OwnShare();
			Assert.True(WaitDigest(mHost.User, name, "palm.jpg", true, 90));
			mDriver.ShowShare(mHost.User, name, 2, 30);
			string tagged = mDriver.Preview(), tag = Unique("red");
			mDriver.AddNotes(string.Empty, tag, 3);
			mDriver.ShowShare(mHost.User, name, 2, 30);

			Assert.Equal(new[] { tagged + ".jpg" }, mDriver.Search(tag.ToUpper(), GallerySearchOptions.All));
			Assert.Equal(new[] { tagged + ".jpg" }, mDriver.Search(tag, GallerySearchOptions.Tag));
			Assert.Empty(mDriver.Search(tag, GallerySearchOptions.Filename));
			Assert.Equal(new[] { "dune.jpg" }, mDriver.Search("dune", GallerySearchOptions.Filename));
			Assert.Empty(mDriver.Search("zzz", GallerySearchOptions.All));
		}

		[Fact]
		public void InvitePersonAddsRecipientOnServer ()
		{
			string name = OwnShare();
			string email = Unique("friend") + "@example.com";
			mDriver.Invite(mHost.User, name, email);
			using (WebClientManager web = new WebClientManager())
				Assert.Contains(email, new ResponseParser(web.DoGetShareDetails(name, 3)).getShareDetails().recipients);
		}

		[Fact]
		public void JoinInvitedShareDownloadsItsPhotos ()
		{
			string bob = Unique("bob"), share = Unique("Port");
			string photo = Path.Combine(NewPhotoFolder("harbour.jpg"), "harbour.jpg");
			OtherUser other = OtherUser.Start(mServer.BaseUrl);
			other.ShareWith(bob, share, mHost.User + "@example.com", photo);
			// the client's background pass over the server brings the invitation into the left navigation
			mHost.Driver.RunServerSync();

			string folder = TestPaths.NewTempDir();
			Assert.Contains(bob + "/" + share, mDriver.JoinShare(bob, share, folder));
			DateTime until = DateTime.Now.AddSeconds(90);
			string[] downloaded;
			while ((downloaded = Directory.GetFiles(folder, "harbour.jpg", SearchOption.AllDirectories)).Length == 0 && DateTime.Now < until)
				Thread.Sleep(1000);
			Assert.Equal(File.ReadAllBytes(photo), File.ReadAllBytes(downloaded[0]));
			Assert.Contains("harbour.jpg", mDriver.ShowShare(bob, share, 1, 60));

			// the invitee may add to it: the gallery shows Add Files, the circle menu's Add Photos is enabled
			Assert.True(mDriver.GalleryAddFilesShown());
			mDriver.AddFiles(bob, share, Path.Combine(NewPhotoFolder("quay.jpg"), "quay.jpg"));
			Assert.True(WaitDigest(bob, share, "quay.jpg", true, 90), Digest(bob, share));
			Assert.True(mDriver.DropOnGallery(Path.Combine(NewPhotoFolder("pier.jpg"), "pier.jpg")), "the drop was refused");
			Assert.True(WaitDigest(bob, share, "pier.jpg", true, 90), Digest(bob, share));
			Assert.Contains("quay.jpg", mDriver.ShowShare(bob, share, 3, 60));
			// once the owner lets only herself add, the next pass takes both away
			other.LetOnlyOwnerAdd(bob, share);
			mHost.Driver.RunServerSync();
			mDriver.ShowShare(bob, share, 3, 10);
			Assert.False(mDriver.GalleryAddFilesShown());
			Assert.False(mDriver.DropOnGallery(photo));
			// the invitation, in the user's news feed, is kept in the gallery database (it is polled once a minute)
			until = DateTime.Now.AddSeconds(70);
			while (Array.IndexOf(mDriver.StoredFeeds(), (int)ShareFeedEventType.INVITATIONS + " " + share) < 0 && DateTime.Now < until)
				Thread.Sleep(1000);
			Assert.Contains((int)ShareFeedEventType.INVITATIONS + " " + share, mDriver.StoredFeeds());
		}

		[Fact]
		public void DeleteFileRemovesItFromCircleAndServer ()
		{
			string folder = NewPhotoFolder("gone.jpg");
			string name = Unique("Old");
			Assert.Null(mDriver.CreateShare(name, folder));
			mDriver.ShowShare(mHost.User, name, 1, 30);
			Assert.True(WaitDigest(mHost.User, name, "gone.jpg", true, 90), "not uploaded");

			Assert.DoesNotContain("gone.jpg", mDriver.DeleteFirstFile());
			Assert.True(WaitDigest(mHost.User, name, "gone.jpg", false, 10), "still on server: " + Digest(mHost.User, name));

			// a photo added to the circle that is now empty comes into its gallery
			mDriver.AddFiles(mHost.User, name, Path.Combine(NewPhotoFolder("new.jpg"), "new.jpg"));
			Assert.True(WaitDigest(mHost.User, name, "new.jpg", true, 90), Digest(mHost.User, name));
			Assert.Contains("new.jpg", mDriver.ShowShare(mHost.User, name, 1, 30));
		}
	}

	/// <summary>A client started where no account is stored: the sign-up screen of its first start, then the sign-in screen.</summary>
	[Collection("GalleryServer")]
	public class SignInScreensTests
	{
		public SignInScreensTests (GalleryServerFixture server)
		{
		}

		[Fact]
		public void FirstStartSignsUpThenSignInScreenSignsIn ()
		{
			string user = "new" + Guid.NewGuid().ToString("N").Substring(0, 8);
			ConfigManager config = ConfigManager.Instance;
			config.UserName = config.AccessToken = config.AccessTokenSecret = config.ConsumerKey = config.ConsumerSecret = string.Empty;
			using (ClientHost host = new ClientHost()) {
				host.Launch();
				System.Threading.Tasks.Task<bool> started = System.Threading.Tasks.Task.Run(() => host.Driver.Start(new string[] { "--silent" }));
				ManagerDriver screen = host.Create<ManagerDriver>();
				for (DateTime until = DateTime.Now.AddSeconds(60); !screen.HasShell && DateTime.Now < until; screen = host.Create<ManagerDriver>())
					Thread.Sleep(500);

				bool done;
				string status = screen.SignUp(user + "@example.com", user, "secret1", out done);
				Assert.True(done, status);
				Assert.True(started.Result, "the tray window did not load");
				Assert.Equal(user, config.UserName);

				// as on a machine where the account's tokens are not stored yet
				config.AccessToken = config.AccessTokenSecret = string.Empty;
				screen.OpenSignInScreen();
				status = screen.SignIn(user, "secret1", out done);
				Assert.True(done, status);
				Assert.False(string.IsNullOrEmpty(config.AccessToken));
			}
		}
	}
}
