/// <summary>
/// One chat line as the chat panels show it: who sent it and what was said.
/// </summary>
public class ChatMessage
{
	public long chatID;
	public int userID;
	public string userName;
	public int avatarID;
	public string avatarExt;
	public int gloryLevel;
	public string content;

	public bool isMine
	{
		get { return userID == UserProfile.userID; }
	}
}
