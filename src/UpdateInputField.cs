/*
 * Binds an InputField to a PlayerPrefs string key. A default name is stored on first use, the
 * field's text is saved when FinalName is called, and listeners are then notified through a static
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateInputField : MonoBehaviour
{
	public string PlayerPrefName;
	public string DummyName;

	public delegate void Name ();

	/// <summary>
	/// Static, so every listener hears a save from any instance, whatever key that instance wrote.
	/// </summary>
	public static event Name FinalizeName;

	void Start ()
	{
		// An unset key reads back as empty, so DummyName is written only while nothing is stored.
		if (PlayerPrefs.GetString (PlayerPrefName) == string.Empty) {
			PlayerPrefs.SetString (PlayerPrefName, DummyName);
		}
	
		gameObject.GetComponent<InputField> ().text = PlayerPrefs.GetString (PlayerPrefName);
	}

	public void FinalName ()
	{
		PlayerPrefs.SetString (PlayerPrefName, gameObject.GetComponent<InputField> ().text);
		Debug.Log (PlayerPrefs.GetString (PlayerPrefName));

		if (FinalizeName != null) {
			FinalizeName ();
		}
	}
}
