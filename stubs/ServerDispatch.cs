// Stand-in for the game server's client: no server is reached. Whether the server can be contacted
// is set by the host (it can, unless set otherwise).
public class ServerDispatch : MonoSingleton<ServerDispatch>
{
	private bool m_serverContactable = true;

	public static bool IsServerContactable()
	{
		return Instance.m_serverContactable;
	}

	public static void SetServerContactable(bool contactable)
	{
		Instance.m_serverContactable = contactable;
	}
}
