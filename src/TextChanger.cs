/*
 * Shows eng_text or chi_text on this object's Text according to the saved language setting,
 * rechecking every frame so a change of setting takes effect at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextChanger : MonoBehaviour
{
	private Text text;
	public string eng_text;
	public string chi_text;
	void Start()
	{
		if (PlayerPrefs.GetInt ("language") == 1) {
			eng();
		}
		// A missing key reads as 0, so Chinese is the default; any stored value other than 0 or 1
		// leaves the text unchanged.
		if (PlayerPrefs.GetInt ("language") == 0) {
			chi();
		}
	}
	void Update(){
		if (PlayerPrefs.GetInt ("language") == 1) {
			eng();
		}
		if (PlayerPrefs.GetInt ("language") == 0) {
			chi();
		}
	}
	void eng(){ 
		text = GetComponent<Text>();
		text.text = eng_text.ToString();
	}
	void chi(){
		text = GetComponent<Text>();
		text.text = chi_text.ToString();
	}
}
