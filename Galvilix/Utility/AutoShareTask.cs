namespace Galvilix.Utility
{
	/// <summary>
	/// The kind of a share plan or of a step on it, kept in the settings and the gallery database
	/// by name (ToString).
	/// </summary>
	public enum AutoShareTask
	{
		Share,
		Publish,
		PublishShare,
		Subscribe,
		Upload,
		Download,
		UpDown,
		DownOnly,
		Both,
		Backup,
		REGULAR,
		Managed,
		UnManaged,
		MySharedPhotos,
		ShareWithOthers,
		INVITED_ME,
		INVITED_OTHERS,
		INITIALIZE,
		MODIFY,
		COPY,
		UPDATE_SHARE,
		REMOVE_SHARE,
		AUTOSHARE_USER_TASK,
		AUTOSHARE_OWNER_TASK,
	}
}
