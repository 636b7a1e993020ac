namespace Galvilix.Utility
{
	/// <summary>
	/// Who may see a sharing circle. The parts name the two kinds differently (Public, Open,
	/// PUBLIC_POST, PublicShare for anyone; Private, PERSONAL_CIRCLE for the invited), so each
	/// name is here with its kind's value. The gallery database stores Public as ispublic "0".
	/// </summary>
	public enum ShareType
	{
		Public = 0,
		Open = Public,
		PUBLIC_POST = Public,
		PublicShare = Public,
		Private = 1,
		PERSONAL_CIRCLE = Private,
	}
}
