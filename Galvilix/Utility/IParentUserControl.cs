namespace Galvilix.Utility
{
	/// <summary>A list-item control that holds child entries.</summary>
	public interface IParentUserControl
	{
		CustomSortedList<IExtendedPanelKey, IChildUserControl> Items { get; }
	}
}
