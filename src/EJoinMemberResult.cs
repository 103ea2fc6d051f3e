/// <summary>
/// What a ticket exchange did with the member: nothing (the exchange failed), joined the member
/// box, or sent the member by mail because the box is full.
/// </summary>
public enum EJoinMemberResult
{
	eJoinFailed = 0,
	eJoin,
	eJoinMail,
}
