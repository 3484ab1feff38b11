/// <summary>
/// Opens the Android email composer with the given address, subject and body.
/// </summary>
public static class EtceteraAccess
{
	public static void ShowMailComposer(string toAddress, string subject, string body, bool isHTML)
	{
		EtceteraAndroid.showEmailComposer(toAddress, subject, body, isHTML);
	}
}
