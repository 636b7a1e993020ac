using System.Collections.Generic;
using System.IO;
using Galvilix.Utility;
using Gartelix.Client.Gallery;
using Xunit;

namespace Gartelix.Tests
{
	/// <summary>The gallery database as the client opens it: a new Gallery.db3 through GallerySqlFactory.</summary>
	public class GalleryDBTests
	{
		static IGalleryDB NewDB ()
		{
			return NewDB(Path.Combine(TestPaths.NewTempDir(), "Gallery.db3"));
		}

		static IGalleryDB NewDB (string file)
		{
			return GallerySqlFactory.Instance.GetGalleryDB(file, "sqlite", true);
		}

		static GallerySharingCircle Circle (string owner, string name)
		{
			GallerySharingCircle gsc = new GallerySharingCircle();
			gsc.UserId = 0;
			gsc.ShareTask = "Share";
			gsc.DownloadFolder = "/tmp/pics";
			gsc.ShareSummaryInfo.share_name = name;
			gsc.ShareSummaryInfo.share_owner = owner;
			gsc.ShareSummaryInfo.user_name = owner;
			gsc.ShareSummaryInfo.total_count = "1";
			gsc.ShareSummaryInfo.filter_type = "0";
			return gsc;
		}

		static long AddFile (IGalleryDB db, long shareId, string path)
		{
			GalleryFileInfo gfi = new GalleryFileInfo();
			gfi.FileName = Path.GetFileName(path);
			gfi.FileLocalPath = path;
			gfi.FileType = "image";
			gfi.ShareId = shareId;
			gfi.ShareName = "Holiday";
			gfi.ShareOwnerName = "anna";
			gfi.Timestamp = "1300000000";
			return db.AddGalleryFileInfo(gfi);
		}

		[Fact]
		public void UserCircleAndFilesAreReadBack ()
		{
			string file = Path.Combine(TestPaths.NewTempDir(), "Gallery.db3");
			IGalleryDB db = NewDB(file);
			GalleryUserInfo owner = new GalleryUserInfo();
			owner.UserId = 0;
			owner.UserName = "anna";
			owner.FirstName = "Anna";
			owner.Emails = new string[] { "anna@example.com", "a@example.org" };
			Assert.Equal(0, db.AddGalleryUserInfo(owner));

			int shareId = db.AddSharingCircle(Circle("anna", "Holiday"), false);
			Assert.True(shareId > 0);
			AddFile(db, shareId, "/tmp/pics/a.jpg");
			AddFile(db, shareId, "/tmp/pics/b.jpg");

			// The client's next start opens the existing file without creating it.
			db = GallerySqlFactory.Instance.GetGalleryDB(file, "sqlite", false);
			GalleryUserInfo user = Assert.Single(db.GetGalleryUserInfo());
			Assert.Equal("anna", user.UserName);
			Assert.Equal(new string[] { "anna@example.com", "a@example.org" }, user.Emails);
			GallerySharingCircle circle = Assert.Single(db.GetGallerySharingCircle());
			Assert.Equal(shareId, circle.ShareId);
			Assert.Equal("Holiday", circle.ShareSummaryInfo.share_name);
			Assert.Equal("/tmp/pics", circle.DownloadFolder);
			List<GalleryFileInfo> files = db.GetGalleryFileInfo();
			Assert.Equal(new string[] { "a.jpg", "b.jpg" }, files.ConvertAll(f => f.FileName).ToArray());
			Assert.Equal(1, files[0].IsNew);

			// an update finds the user's row by name, whatever id the info holds
			GalleryUserInfo renamed = new GalleryUserInfo();
			renamed.UserName = "anna";
			renamed.FirstName = "Ann";
			db.UpdateGalleryUserInfo(renamed);
			Assert.Equal("Ann", Assert.Single(db.GetGalleryUserInfo()).FirstName);
		}

		[Fact]
		public void CommentTagAndRatingRoundTrip ()
		{
			IGalleryDB db = NewDB();
			int shareId = db.AddSharingCircle(Circle("anna", "Holiday"), false);
			long fileId = AddFile(db, shareId, "/tmp/pics/a.jpg");

			Assert.True(db.AddComment(fileId, "Holiday", "anna", "bob", "Bob B", "", "1300000100", "Nice one") > 0);
			Assert.True(db.AddTag(fileId, "Holiday", "anna", "bob", "Bob B", "", "1300000101", "beach") > 0);
			int ratingId = db.AddRating(fileId, "Holiday", "anna", "bob", "Bob B", "", "1300000102", 3);
			Assert.Equal(ratingId, db.AddRating(fileId, "Holiday", "anna", "bob", "Bob B", "", "1300000200", 5));

			GalleryCommentInfo comment = Assert.Single(db.GetGalleryCommentList());
			Assert.Equal(fileId, comment.Fileid);
			Assert.Equal("Nice one", comment.Commenttext);
			Assert.Equal("beach", Assert.Single(db.GetGalleryTagList()).TagText);
			GalleryRatingInfo rating = Assert.Single(db.GetGalleryRatingList());
			Assert.Equal(5.0, rating.RatingValue);
			Assert.Equal("1300000200", rating.Timestamp);
		}

		[Fact]
		public void RemovingACircleLeavesTheOthers ()
		{
			IGalleryDB db = NewDB();
			db.AddSharingCircle(Circle("anna", "Holiday"), false);
			db.AddSharingCircle(Circle("anna", "Garden"), false);

			db.RemoveSharingCircle("anna", "Holiday");

			Assert.Equal("Garden", Assert.Single(db.GetGallerySharingCircle()).ShareSummaryInfo.share_name);
		}

		[Fact]
		public void DuplicatesGiveTheStoredIdAndAddNoRow ()
		{
			IGalleryDB db = NewDB();
			GalleryUserInfo bob = new GalleryUserInfo();
			bob.UserName = "bob";
			int userId = db.AddGalleryUserInfo(bob);
			int shareId = db.AddSharingCircle(Circle("anna", "Holiday"), false);

			Assert.Equal(userId, db.AddGalleryUserInfoWithoutDuplicate(bob));
			Assert.Equal(shareId, db.AddSharingCircle(Circle("anna", "Holiday"), false));
			Assert.Single(db.GetGalleryUserInfo());
			Assert.Single(db.GetGallerySharingCircle());
		}

		[Fact]
		public void NewDatabaseHasZeroFeedMarksThatUpdatesKeep ()
		{
			IGalleryDB db = NewDB();
			Assert.Equal(0, db.GetLastProcessedAccountActivities().NameChangeTimeStamp);

			LastProcessedAccountActivities marks = new LastProcessedAccountActivities();
			marks.NameChangeTimeStamp = 1300000000;
			db.UpdateProcessedFeedsTimeStamp(marks);

			Assert.Equal(1300000000, db.GetLastProcessedAccountActivities().NameChangeTimeStamp);
		}
	}
}
