/*
 * Shows a PlayerPrefs string in a Text and rereads it whenever any UpdateInputField saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateMyText : MonoBehaviour
{
	public string MyPrefName;

	/// <summary>
	/// Paired with OnDisable so inactive objects stop receiving FinalizeName.
	/// </summary>
	void OnEnable ()
	{
		UpdateInputField.FinalizeName += ChangeMyName;
	}

	void OnDisable ()
	{
		UpdateInputField.FinalizeName -= ChangeMyName;
	}

	void Start ()
	{
		gameObject.GetComponent<Text> ().text = PlayerPrefs.GetString (MyPrefName);
	}

	/// <summary>
	/// Rereads its own key on every FinalizeName, even when another key was the one saved.
	/// </summary>
	public void ChangeMyName ()
	{
		gameObject.GetComponent<Text> ().text = PlayerPrefs.GetString (MyPrefName);
	}
}
