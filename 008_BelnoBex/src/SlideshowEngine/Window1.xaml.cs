using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using BelnoBex;

namespace SlideshowEngine
{
	/// <summary>
	/// The slideshow: plays the chosen scenario's motions one after another over the folder's
	/// photos, and loops. Each photo slot of a motion takes the next photo of the folder. In screen
	/// saver mode (/s) it fills the screen and ends on any key, click or mouse move.
	/// </summary>
	public partial class Window1 : Window
	{
		public String ImagesDirectoryPath = null;
		public bool IsRecursiveSearch = true;
		public bool IsScreensaverMode = false;
		public String MotionXMLFilePath = null;
		public String ScenarioName = null;

		ScenarioPlayback playback;
		List<String> imageFiles = new List<String>();
		int nextImage = 0;
		int motionIndex = -1;
		Motion motion = null;
		int frame = 0;
		DispatcherTimer timer;
		FileSystemWatcher watcher;
		Point? firstMousePosition = null;

		public Window1()
		{
			InitializeComponent();
		}

		public void Start()
		{
			if ( String.IsNullOrEmpty( ImagesDirectoryPath ) ) {
				ImagesDirectoryPath = SlideshowEngine.Properties.Settings.Default.DefaultImagesDirectoryPath;
				if ( String.IsNullOrEmpty( ImagesDirectoryPath ) ) {
					ImagesDirectoryPath = Environment.GetFolderPath( Environment.SpecialFolder.MyPictures );
				}
			}
			using ( Stream builtIn = typeof( Window1 ).Assembly.GetManifestResourceStream( "SlideshowEngine.DefaultScenarios.xml" ) ) {
				playback = new ScenarioPlayback( builtIn, MotionXMLFilePath, ScenarioName );
			}
			imageFiles = ScenarioPlayback.FindImages( ImagesDirectoryPath, IsRecursiveSearch );
			AddFileWatchers();

			if ( IsScreensaverMode ) {
				WindowStyle = WindowStyle.None;
				ResizeMode = ResizeMode.NoResize;
				WindowState = WindowState.Maximized;
				Topmost = true;
				Cursor = Cursors.None;
			}
			Show();

			timer = new DispatcherTimer();
			timer.Interval = TimeSpan.FromSeconds( 1.0 / ScenarioPlayback.FramesPerSecond );
			timer.Tick += new EventHandler( timer_Tick );
			timer.Start();
			NextMotion();
		}

		void timer_Tick( object sender, EventArgs e )
		{
			if ( motion == null || ++frame >= motion.length ) {
				NextMotion();
			} else {
				ShowFrame();
			}
		}

		/// <summary>
		/// Starts the scenario's next motion with the folder's next photos; with no photos it shows
		/// a message and tries again on the next tick.
		/// </summary>
		void NextMotion()
		{
			stage.Children.Clear();
			motion = null;
			frame = 0;
			List<String> files;
			lock ( imageFiles ) {
				files = new List<String>( imageFiles );
			}
			if ( files.Count == 0 || playback.Motions.Count == 0 ) {
				messageText.Text = "No photos found in " + ImagesDirectoryPath;
				messageText.Visibility = Visibility.Visible;
				return;
			}
			messageText.Visibility = Visibility.Collapsed;
			motionIndex = ( motionIndex + 1 ) % playback.Motions.Count;
			motion = playback.Motions[motionIndex];

			Dictionary<String, Photo> slots = new Dictionary<String, Photo>();
			Dictionary<String, ImageSource> photos = new Dictionary<String, ImageSource>();
			foreach ( Photo photo in motion.photos ) {
				slots[photo.name] = photo;
				photos[photo.name] = LoadImage( files[nextImage % files.Count] );
				nextImage = ( nextImage + 1 ) % files.Count;
			}
			foreach ( Primitive primitive in motion.primitives ) {
				// A primitive's image names a photo slot through an <image>, or names the slot itself.
				String photoName = primitive.imageName;
				foreach ( ImageFrame imageFrame in motion.images ) {
					if ( imageFrame.name == primitive.imageName ) {
						photoName = imageFrame.photoID;
					}
				}
				Image image = new Image();
				image.Stretch = Stretch.Uniform;
				image.Tag = 100.0;
				if ( photoName != null && photos.ContainsKey( photoName ) ) {
					image.Source = photos[photoName];
					image.Tag = slots[photoName].size;
				}
				stage.Children.Add( image );
			}
			ShowFrame();
		}

		/// <summary>Places each primitive's image as it stands at the current frame.</summary>
		void ShowFrame()
		{
			double width = stage.ActualWidth;
			double height = stage.ActualHeight;
			for ( int i = 0; i < motion.primitives.Count; i++ ) {
				Image image = (Image)stage.Children[i];
				ScenarioPlayback.PrimitiveState state = ScenarioPlayback.StateAt( motion.primitives[i], frame );
				double scale = (double)image.Tag / 100 * state.Size / 100;
				image.Width = width * scale;
				image.Height = height * scale;
				Canvas.SetLeft( image, width * state.X / 100 - image.Width / 2 );
				Canvas.SetTop( image, height * state.Y / 100 - image.Height / 2 );
				image.Opacity = state.Opacity;
				image.Visibility = ( state.Visible && image.Source != null ) ? Visibility.Visible : Visibility.Hidden;
			}
		}

		/// <summary>Reads the whole file now, so it is not kept open; an unreadable file leaves its slot empty.</summary>
		static ImageSource LoadImage( String path )
		{
			try {
				BitmapImage bitmap = new BitmapImage();
				bitmap.BeginInit();
				bitmap.CacheOption = BitmapCacheOption.OnLoad;
				bitmap.DecodePixelWidth = (int)SystemParameters.PrimaryScreenWidth;
				bitmap.UriSource = new Uri( path );
				bitmap.EndInit();
				bitmap.Freeze();
				return bitmap;
			} catch ( Exception ) {
				return null;
			}
		}

		/// <summary>
		/// Photos added to or removed from the folder while it plays, e.g. by the client's downloads,
		/// join or leave the show from the next motion.
		/// </summary>
		void AddFileWatchers()
		{
			if ( !Directory.Exists( ImagesDirectoryPath ) ) {
				return;
			}
			watcher = new FileSystemWatcher( ImagesDirectoryPath );
			watcher.IncludeSubdirectories = IsRecursiveSearch;
			watcher.Created += new FileSystemEventHandler( watcher_Changed );
			watcher.Deleted += new FileSystemEventHandler( watcher_Changed );
			watcher.Renamed += new RenamedEventHandler( watcher_Changed );
			watcher.EnableRaisingEvents = true;
		}

		void watcher_Changed( object sender, FileSystemEventArgs e )
		{
			List<String> files = ScenarioPlayback.FindImages( ImagesDirectoryPath, IsRecursiveSearch );
			lock ( imageFiles ) {
				imageFiles.Clear();
				imageFiles.AddRange( files );
			}
		}

		public void RemoveFileWatchers()
		{
			FileSystemWatcher w = watcher;
			watcher = null;
			if ( w != null ) {
				w.EnableRaisingEvents = false;
				w.Dispose();
			}
		}

		void Window_KeyDown( object sender, KeyEventArgs e )
		{
			if ( IsScreensaverMode || e.Key == Key.Escape ) {
				Close();
			}
		}

		void Window_MouseDown( object sender, MouseButtonEventArgs e )
		{
			if ( IsScreensaverMode ) {
				Close();
			}
		}

		/// <summary>
		/// A first MouseMove arrives when the window opens under a still cursor, so only a move away
		/// from that point ends the screen saver.
		/// </summary>
		void Window_MouseMove( object sender, MouseEventArgs e )
		{
			if ( !IsScreensaverMode ) {
				return;
			}
			Point position = e.GetPosition( this );
			if ( firstMousePosition == null ) {
				firstMousePosition = position;
			} else if ( ( position - firstMousePosition.Value ).Length > 10 ) {
				Close();
			}
		}

		/// <summary>Closing the show also closes the covers, so the process ends.</summary>
		void Window_Closed( object sender, EventArgs e )
		{
			if ( timer != null ) {
				timer.Stop();
			}
			RemoveFileWatchers();
			App.CloseWindows( this );
		}
	}
}
