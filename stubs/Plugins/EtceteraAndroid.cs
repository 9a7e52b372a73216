// Stand-in for the Prime31 Etcetera plug-in (native Android dialogs): prints each dialog.
using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// Native progress dialog and alert.
	/// </summary>
	public static class EtceteraAndroid
	{
		public static void showProgressDialog(string title, string message)
		{
			Debug.Log("Progress dialog: " + title + " - " + message);
		}

		public static void hideProgressDialog()
		{
			Debug.Log("Progress dialog hidden");
		}

		public static void showAlert(string title, string message, string positiveButton)
		{
			Debug.Log("Alert: " + title + " - " + message + " [" + positiveButton + "]");
		}
	}
}
