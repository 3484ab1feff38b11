// Stands in for Prime31 Etcetera's Android mail composer: writes the mail it was given to the console.
using System;

public class EtceteraAndroid
{
	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
	{
		Console.WriteLine("Mail to " + toAddress + (isHTML ? " (HTML)" : "") + "\nSubject: " + subject + "\n" + text);
	}
}
