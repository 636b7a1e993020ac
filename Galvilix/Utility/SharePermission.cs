namespace Galvilix.Utility
{
	/// <summary>
	/// What the members of a sharing circle may do. The number is what the server's share_perm
	/// holds: 1 viewer, 3 members who also add files (read-write). The parts use several names for
	/// each, so each name is here with its value.
	/// </summary>
	public enum SharePermission
	{
		Private = 0,
		Viewer = 1,
		CAN_VIEW = Viewer,
		CAN_COMMENT = 2,
		ReadWrite = 3,
		Write_and_Share = ReadWrite,
		Member = ReadWrite,
		CAN_COMPLETE = ReadWrite,
		Specific = 4,
	}
}
