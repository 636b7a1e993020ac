using System;
using System.Windows;
using System.Windows.Input;

namespace SlideshowEngine
{
	/// <summary>
	/// A black cover over one other monitor while the slideshow plays; a key or click on it closes
	/// the slideshow window, which closes the covers.
	/// </summary>
	public partial class Window2 : Window
	{
		public Window2()
		{
			InitializeComponent();
		}

		void Window_KeyDown( object sender, KeyEventArgs e )
		{
			Application.Current.MainWindow.Close();
		}

		void Window_MouseDown( object sender, MouseButtonEventArgs e )
		{
			Application.Current.MainWindow.Close();
		}
	}
}
