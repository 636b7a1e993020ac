namespace Galvilix.Utility
{
	/// <summary>The key of a child entry in an IParentUserControl's Items.</summary>
	public interface IExtendedPanelKey
	{
	}
}
