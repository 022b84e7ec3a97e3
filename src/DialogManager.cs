using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog box with a title, a message, OK and cancel. OK sends okMethod to the target object by
/// name, so the callback may be private; both buttons close the box.
/// </summary>
public class DialogManager : MonoBehaviour
{

	string okMethod;
	GameObject target;

	public static void CreateDialogBox (string title, string message, string okMethod, GameObject target)
	{
		GameObject dialogBox = new GameObject ("DialogBox");
		DialogManager dialog = dialogBox.AddComponent<DialogManager> ();
		dialog.okMethod = okMethod;
		dialog.target = target;
		AddChild (dialogBox, "Title").AddComponent<Text> ().text = title;
		AddChild (dialogBox, "Message").AddComponent<Text> ().text = message;
		AddChild (dialogBox, "OK").AddComponent<Button> ();
		AddChild (dialogBox, "Cancel").AddComponent<Button> ();
		SoundManager.PlayDialogBoxSound ();
	}

	static GameObject AddChild (GameObject parent, string name)
	{
		GameObject child = new GameObject (name);
		child.transform.SetParent (parent.transform, false);
		return child;
	}

	public void OKButtonClicked ()
	{
		target.SendMessage (okMethod);
		Destroy (gameObject);
	}

	public void CancelButtonClicked ()
	{
		Destroy (gameObject);
	}
}
