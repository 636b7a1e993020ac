using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
	/// <summary>
	/// The in-memory copy of the gallery database that the views read from. Only the members the
	/// gallery's own files call are here; the client adds the rest in its own partial file.
	/// </summary>
	public sealed partial class GalleryCacheManager
	{
		public static readonly GalleryCacheManager Instance = new GalleryCacheManager( );

		private object mCacheLock = new object( );
		private List<ShareRecipient> mShareRecipientList = new List<ShareRecipient>( );

		private GalleryCacheManager( )
		{
		}

		public List<ShareRecipient> ShareRecipientList
		{
			get { return mShareRecipientList; }
			set { lock( mCacheLock ) mShareRecipientList = value ?? new List<ShareRecipient>( ); }
		}

		/// <summary>Adds a recipient the database has just stored, replacing the one of the same share and e-mail.</summary>
		public void AddShareRecipient( ShareRecipient info )
		{
			lock( mCacheLock )
			{
				mShareRecipientList.RemoveAll( delegate( ShareRecipient sr ) { return sr.shareId == info.shareId && sr.email == info.email; } );
				mShareRecipientList.Add( info );
			}
		}

		/// <summary>Scales the image to cover width x height and cuts off the overflow at the anchored side.</summary>
		public Bitmap CropImage( Image imgPhoto, int width, int height, AnchorStyles anchor )
		{
			float scale = Math.Max( (float)width / imgPhoto.Width, (float)height / imgPhoto.Height );
			int destWidth = (int)( imgPhoto.Width * scale );
			int destHeight = (int)( imgPhoto.Height * scale );
			int destX = ( width - destWidth ) / 2;
			int destY = ( height - destHeight ) / 2;
			if( anchor == AnchorStyles.Top || anchor == AnchorStyles.Left )
			{
				destX = anchor == AnchorStyles.Left ? 0 : destX;
				destY = anchor == AnchorStyles.Top ? 0 : destY;
			}
			else if( anchor == AnchorStyles.Bottom )
				destY = height - destHeight;
			else if( anchor == AnchorStyles.Right )
				destX = width - destWidth;

			Bitmap bmPhoto = new Bitmap( width, height, PixelFormat.Format24bppRgb );
			bmPhoto.SetResolution( imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution );
			using( Graphics grPhoto = Graphics.FromImage( bmPhoto ) )
			{
				grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;
				grPhoto.DrawImage( imgPhoto, new Rectangle( destX, destY, destWidth, destHeight ), new Rectangle( 0, 0, imgPhoto.Width, imgPhoto.Height ), GraphicsUnit.Pixel );
			}
			return bmPhoto;
		}
	}
}
