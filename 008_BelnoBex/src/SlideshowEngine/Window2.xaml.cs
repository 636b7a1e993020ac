using System;
using System.Windows;
using System.Windows.Input;

namespace SlideshowEngine
{
	/// <summary>
	/// A black cover over one other monitor while the slideshow plays; a key or click on it ends
	/// the whole show.
	/// </summary>
	public partial class Window2 : Window
	{
		public Window2()
		{
			InitializeComponent();
		}

		void Window_KeyDown( object sender, KeyEventArgs e )
		{
			Application.Current.Shutdown();
		}

		void Window_MouseDown( object sender, MouseButtonEventArgs e )
		{
			Application.Current.Shutdown();
		}
	}
}
