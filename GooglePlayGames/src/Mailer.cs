using System.Runtime.InteropServices;
using UnityEngine;

public class Mailer : SingletonManager<Mailer>
{
	/// <summary>
	/// "__Internal" binds to native code linked into the app itself, as Unity does for iOS plugins.
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "_SendMessage")]
	private static extern void _SendMessage (string address, string subject, string body);
	
	[SerializeField]
	private bool MailLogs = false;
	[SerializeField]
	private string Address = null;
	[SerializeField]
	private string Password = null;
	
	public void SendMail (string message)
	{
		if (!MailLogs)
			return;

#if UNITY_IPHONE && !UNITY_EDITOR
		_SendMessage (Address, "Logs", message);
#else
		Debug.Log ("Mailer: no mail off the device; to " + Address + ": " + message);
#endif
	}
}
