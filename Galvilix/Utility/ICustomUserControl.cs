namespace Galvilix.Utility
{
	/// <summary>A list-item control that shows selection and mouse hover.</summary>
	public interface ICustomUserControl
	{
		void SetSelection ();
		void RemoveSelection ();
		void SetHover ();
		void RemoveHover ();
	}
}
