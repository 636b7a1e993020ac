namespace Galvilix.Utility
{
	/// <summary>A child entry in an IParentUserControl's Items.</summary>
	public interface IChildUserControl
	{
	}
}
