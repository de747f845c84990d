/// <summary>
/// Holds two string constants for friend invitations: a name and an invite link.
/// </summary>
public class InviteFriendEvent
{
    public const string INVITE_FRIEND = "InviteFriend";
    public const string INVITE_FRIEND_URL = "http://invite-link.example/atE";
}
