/// <summary>
/// What the character-get presentation shows of a member met for the first time: her profile.
/// </summary>
public struct stNewCharacterInfo
{
	public string m_profile;
}
