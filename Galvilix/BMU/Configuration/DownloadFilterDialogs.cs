using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Galvilix.DataClad;
using Galvilix.DataClad.DataAccess;
using Galvilix.DataClad.Utility;
using Galvilix.Utility;

namespace Galvilix.BMU.Configuration
{
	/// <summary>
	/// The subscribe page's filter dialog of one kind (photos or videos): which files of a share a
	/// subscription downloads (tags, lowest rating, age, newest count, file kinds, size, all or any
	/// of them). It reads the share's feed and shows how many files and MB the filters let through.
	/// </summary>
	public class DownloadFilterDialog : Form
	{
		protected readonly CheckBox mTagsCheck = new CheckBox();
		protected readonly TextBox mTagsBox = new TextBox();
		protected readonly CheckBox mRatingCheck = new CheckBox();
		protected readonly NumericUpDown mRatingBox = new NumericUpDown();
		protected readonly CheckBox mAgeCheck = new CheckBox();
		protected readonly NumericUpDown mAgeBox = new NumericUpDown();
		protected readonly CheckBox mCountCheck = new CheckBox();
		protected readonly NumericUpDown mCountBox = new NumericUpDown();
		protected readonly CheckBox mTypeCheck = new CheckBox();
		protected readonly TextBox mTypeBox = new TextBox();
		protected readonly CheckBox mSizeCheck = new CheckBox();
		protected readonly NumericUpDown mSizeBox = new NumericUpDown();
		protected readonly CheckBox mLogicCheck = new CheckBox();
		protected readonly ComboBox mLogicBox = new ComboBox();
		private readonly Label mResultLabel = new Label();
		private readonly List<RssItem> mItems = new List<RssItem>();
		private int mRow;

		protected long mMatchedCount;
		protected long mMatchedSizeMB;

		protected DownloadFilterDialog(string kind, string rssSharePath, bool isPublic, Guid fileKind, bool withSize)
		{
			Text = "Choose the " + kind + " to download";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, withSize ? 300 : 270);

			AddRow(mTagsCheck, "With any of the tags", mTagsBox);
			AddRow(mRatingCheck, "Rated at least (stars)", mRatingBox);
			mRatingBox.Maximum = 5;
			AddRow(mAgeCheck, "Added in the last (days)", mAgeBox);
			mAgeBox.Maximum = 36500;
			AddRow(mCountCheck, "Only the newest", mCountBox);
			mCountBox.Maximum = 100000;
			AddRow(mTypeCheck, "Of the kinds (*.jpg, …)", mTypeBox);
			if (withSize)
			{
				AddRow(mSizeCheck, "At most (MB each)", mSizeBox);
				mSizeBox.Maximum = 100000;
			}
			mLogicBox.DropDownStyle = ComboBoxStyle.DropDownList;
			mLogicBox.Items.AddRange(new object[] { "AND", "OR" });
			mLogicBox.SelectedIndex = 0;
			AddRow(mLogicCheck, "Combine the filters with", mLogicBox);

			mResultLabel.SetBounds(12, ClientSize.Height - 64, 396, 20);
			Controls.Add(mResultLabel);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(248, ClientSize.Height - 36, 76, 26);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(332, ClientSize.Height - 36, 76, 26);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;

			string[] patterns = KnownApplicationsHelper.Instance.GetFileTypes(fileKind) ?? new string[0];
			foreach (RssItem item in RssReader.GetFeed(AutoShareSettingsManager.Instance.DownloadUrl + "/" + rssSharePath.TrimStart('/')).Items)
			{
				if (ProcessingRulesHelper.MatchesAny(item.Title, patterns))
				{
					mItems.Add(item);
				}
			}
			FormClosing += delegate { Recount(); };
		}

		private void AddRow(CheckBox check, string text, Control value)
		{
			check.Text = text;
			check.SetBounds(12, 12 + mRow * 30, 200, 24);
			value.SetBounds(220, 12 + mRow * 30, 188, 24);
			check.CheckedChanged += delegate { Recount(); };
			value.TextChanged += delegate { Recount(); };
			Controls.Add(check);
			Controls.Add(value);
			mRow++;
		}

		/// <summary>Counts the share's files that the filters let through.</summary>
		protected void Recount()
		{
			bool any = mLogicCheck.Checked && (string)mLogicBox.SelectedItem == "OR";
			List<RssItem> passed = new List<RssItem>();
			foreach (RssItem item in mItems)
			{
				List<bool> tests = new List<bool>();
				if (mTagsCheck.Checked)
				{
					string[] wanted = TaggingHelper.ParseTags(mTagsBox.Text);
					string[] tags = TaggingHelper.ParseTags(item.Tags);
					tests.Add(Array.Exists(wanted, delegate(string w) { return Array.Exists(tags, delegate(string t) { return string.Equals(t, w, StringComparison.OrdinalIgnoreCase); }); }));
				}
				if (mRatingCheck.Checked)
				{
					double rating;
					tests.Add(double.TryParse(item.Ratings, NumberStyles.Float, CultureInfo.InvariantCulture, out rating) && rating >= (double)mRatingBox.Value);
				}
				if (mAgeCheck.Checked)
				{
					DateTime published;
					tests.Add(DateTime.TryParse(item.Pubdate, CultureInfo.InvariantCulture, DateTimeStyles.None, out published) &&
						published >= DateTime.Now.AddDays(-(double)mAgeBox.Value));
				}
				if (mTypeCheck.Checked)
				{
					tests.Add(ProcessingRulesHelper.MatchesAny(item.Title, mTypeBox.Text.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)));
				}
				if (mSizeCheck.Checked)
				{
					tests.Add(item.Enclosure.Length <= (long)mSizeBox.Value * 1048576);
				}
				if (tests.Count == 0 || (any ? tests.Contains(true) : !tests.Contains(false)))
				{
					passed.Add(item);
				}
			}
			if (mCountCheck.Checked && passed.Count > (int)mCountBox.Value)
			{
				passed.RemoveRange((int)mCountBox.Value, passed.Count - (int)mCountBox.Value);
			}
			long bytes = 0;
			foreach (RssItem item in passed)
			{
				bytes += item.Enclosure.Length;
			}
			mMatchedCount = passed.Count;
			mMatchedSizeMB = bytes / 1048576;
			mResultLabel.Text = string.Format("{0} files, {1} MB", mMatchedCount, mMatchedSizeMB);
		}

		protected static decimal Clamp(NumericUpDown box, double value)
		{
			return Math.Max(box.Minimum, Math.Min(box.Maximum, (decimal)value));
		}
	}

	/// <summary>The photo filters of a subscription (see DownloadFilterDialog).</summary>
	public class DownladPhotoFilterDlg : DownloadFilterDialog
	{
		public long mSelectedPhotos;
		public long mSelectedPhotosSize;
		public Hashtable mSelectedPhotoFilter;

		public DownladPhotoFilterDlg(string rssSharePath, bool isPublic, Hashtable currentFilter)
			: base("photos", rssSharePath, isPublic, KnownApplicationsHelper.ImageTypes, false)
		{
			mSelectedPhotoFilter = currentFilter ?? new Hashtable();
			SelectedPhotoTags tags = mSelectedPhotoFilter["PhotoTags"] as SelectedPhotoTags;
			if (tags != null) { mTagsCheck.Checked = tags.PhotoTagEnabled; mTagsBox.Text = string.Join(",", (string[])tags.SelectedPhotoTag.ToArray(typeof(string))); }
			SelectedPhotoRating rating = mSelectedPhotoFilter["PhotoStarRating"] as SelectedPhotoRating;
			if (rating != null) { mRatingCheck.Checked = rating.PhotoRatingEnabled; mRatingBox.Value = Clamp(mRatingBox, rating.Rating); }
			SelectedPhotoAge age = mSelectedPhotoFilter["PhotoAge"] as SelectedPhotoAge;
			if (age != null) { mAgeCheck.Checked = age.PhotoAgeEnabled; mAgeBox.Value = Clamp(mAgeBox, age.PhotoAge); }
			SelectedPhotoCount count = mSelectedPhotoFilter["PhotoCount"] as SelectedPhotoCount;
			if (count != null) { mCountCheck.Checked = count.PhotoCountEnabled; mCountBox.Value = Clamp(mCountBox, count.PhotoCount); }
			SelectedPhotoType type = mSelectedPhotoFilter["PhotoFileExtension"] as SelectedPhotoType;
			if (type != null) { mTypeCheck.Checked = type.FileTypeEnabled; mTypeBox.Text = type.FileType; }
			SelectedPhotoLogic logic = mSelectedPhotoFilter["PhotoFilterLogic"] as SelectedPhotoLogic;
			if (logic != null) { mLogicCheck.Checked = logic.LogicEnabled; mLogicBox.SelectedItem = logic.LogicType; }
			Recount();
			FormClosed += delegate { if (DialogResult == DialogResult.OK) Collect(); };
		}

		private void Collect()
		{
			Hashtable filter = new Hashtable();
			SelectedPhotoTags tags = new SelectedPhotoTags();
			tags.PhotoTagEnabled = mTagsCheck.Checked;
			foreach (string tag in TaggingHelper.ParseTags(mTagsBox.Text)) tags.AddTag(tag);
			filter["PhotoTags"] = tags;
			SelectedPhotoRating rating = new SelectedPhotoRating();
			rating.PhotoRatingEnabled = mRatingCheck.Checked;
			rating.Rating = (double)mRatingBox.Value;
			filter["PhotoStarRating"] = rating;
			SelectedPhotoAge age = new SelectedPhotoAge();
			age.PhotoAgeEnabled = mAgeCheck.Checked;
			age.PhotoAge = (int)mAgeBox.Value;
			filter["PhotoAge"] = age;
			SelectedPhotoCount count = new SelectedPhotoCount();
			count.PhotoCountEnabled = mCountCheck.Checked;
			count.PhotoCount = (int)mCountBox.Value;
			filter["PhotoCount"] = count;
			SelectedPhotoType type = new SelectedPhotoType();
			type.FileTypeEnabled = mTypeCheck.Checked;
			type.FileType = mTypeBox.Text;
			filter["PhotoFileExtension"] = type;
			SelectedPhotoLogic logic = new SelectedPhotoLogic();
			logic.LogicEnabled = mLogicCheck.Checked;
			logic.LogicType = (string)mLogicBox.SelectedItem;
			filter["PhotoFilterLogic"] = logic;
			SelectedPhotoDownload download = new SelectedPhotoDownload();
			download.SelectedDownloadCount = mMatchedCount;
			download.SelectedDownloadSize = mMatchedSizeMB;
			filter["PhotoDownload"] = download;
			mSelectedPhotoFilter = filter;
			mSelectedPhotos = mMatchedCount;
			mSelectedPhotosSize = mMatchedSizeMB;
		}
	}

	/// <summary>The video filters of a subscription (see DownloadFilterDialog).</summary>
	public class DownladVideoFilterDlg : DownloadFilterDialog
	{
		public long mSelectedVideo;
		public long mSelectedVideoSize;
		public Hashtable mSelectedVideoFilter;

		public DownladVideoFilterDlg(string rssSharePath, bool isPublic, Hashtable currentFilter)
			: base("videos", rssSharePath, isPublic, KnownApplicationsHelper.VideoTypes, true)
		{
			mSelectedVideoFilter = currentFilter ?? new Hashtable();
			SelectedVideoTags tags = mSelectedVideoFilter["VideoTags"] as SelectedVideoTags;
			if (tags != null) { mTagsCheck.Checked = tags.VideoTagsEnabled; mTagsBox.Text = string.Join(",", (string[])tags.SelectedVideoTag.ToArray(typeof(string))); }
			SelectedVideoRating rating = mSelectedVideoFilter["VideoStarRating"] as SelectedVideoRating;
			if (rating != null) { mRatingCheck.Checked = rating.VideoRatingEnabled; mRatingBox.Value = Clamp(mRatingBox, rating.Rating); }
			SelectedVideoAge age = mSelectedVideoFilter["VideoAge"] as SelectedVideoAge;
			if (age != null) { mAgeCheck.Checked = age.VideoAgeEnabled; mAgeBox.Value = Clamp(mAgeBox, age.VideoAge); }
			SelectedVideoCount count = mSelectedVideoFilter["VideoCount"] as SelectedVideoCount;
			if (count != null) { mCountCheck.Checked = count.VideoCountEnabled; mCountBox.Value = Clamp(mCountBox, count.VideoCount); }
			SelectedVideoType type = mSelectedVideoFilter["VideoFileExtension"] as SelectedVideoType;
			if (type != null) { mTypeCheck.Checked = type.FileTypeEnabled; mTypeBox.Text = type.FileType; }
			SelectedVideoSize size = mSelectedVideoFilter["VideoFileSize"] as SelectedVideoSize;
			if (size != null) { mSizeCheck.Checked = size.SizeEnabled; mSizeBox.Value = Clamp(mSizeBox, size.Size); }
			SelectedVideoLogic logic = mSelectedVideoFilter["VideoFilterLogic"] as SelectedVideoLogic;
			if (logic != null) { mLogicCheck.Checked = logic.LogicEnabled; mLogicBox.SelectedItem = logic.LogicType; }
			Recount();
			FormClosed += delegate { if (DialogResult == DialogResult.OK) Collect(); };
		}

		private void Collect()
		{
			Hashtable filter = new Hashtable();
			SelectedVideoTags tags = new SelectedVideoTags();
			tags.VideoTagsEnabled = mTagsCheck.Checked;
			foreach (string tag in TaggingHelper.ParseTags(mTagsBox.Text)) tags.AddTag(tag);
			filter["VideoTags"] = tags;
			SelectedVideoRating rating = new SelectedVideoRating();
			rating.VideoRatingEnabled = mRatingCheck.Checked;
			rating.Rating = (double)mRatingBox.Value;
			filter["VideoStarRating"] = rating;
			SelectedVideoAge age = new SelectedVideoAge();
			age.VideoAgeEnabled = mAgeCheck.Checked;
			age.VideoAge = (int)mAgeBox.Value;
			filter["VideoAge"] = age;
			SelectedVideoCount count = new SelectedVideoCount();
			count.VideoCountEnabled = mCountCheck.Checked;
			count.VideoCount = (int)mCountBox.Value;
			filter["VideoCount"] = count;
			SelectedVideoType type = new SelectedVideoType();
			type.FileTypeEnabled = mTypeCheck.Checked;
			type.FileType = mTypeBox.Text;
			filter["VideoFileExtension"] = type;
			SelectedVideoSize size = new SelectedVideoSize();
			size.SizeEnabled = mSizeCheck.Checked;
			size.Size = (int)mSizeBox.Value;
			filter["VideoFileSize"] = size;
			SelectedVideoLogic logic = new SelectedVideoLogic();
			logic.LogicEnabled = mLogicCheck.Checked;
			logic.LogicType = (string)mLogicBox.SelectedItem;
			filter["VideoFilterLogic"] = logic;
			SelectedVideoDownload download = new SelectedVideoDownload();
			download.SelectedDownloadCount = mMatchedCount;
			download.SelectedDownloadSize = mMatchedSizeMB;
			filter["VideoDownload"] = download;
			mSelectedVideoFilter = filter;
			mSelectedVideo = mMatchedCount;
			mSelectedVideoSize = mMatchedSizeMB;
		}
	}
}
