// Stands in for Facebook sign-in: there is no network here, so every sign-in is refused.
public static class FacebookSignIn
{
	public static bool LogIn()
	{
		return false;
	}
}
