using UnityEngine;

/// <summary>
/// A message over the scene with an "OK" button. OK hides it and tells the user that showed it,
/// with the message as the dialog's id.
/// </summary>
public class ModalDialog : MonoSingleton<ModalDialog>
{
	private string text;
	private IModalDialogUser user;

	public bool Showing { get; private set; }

	public void ShowOK(string text, IModalDialogUser user)
	{
		this.text = text;
		this.user = user;
		Showing = true;
	}

	/// <summary>
	/// Draws the dialog while it shows; called from the OnGUI of the scene's script.
	/// </summary>
	public void ModalDialogGui()
	{
		if (!Showing)
		{
			return;
		}

		GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 60, 400, 50), text);
		if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2, 100, 40), "OK"))
		{
			Showing = false;
			user.ModalSelectedButton1(text);
		}
	}
}
