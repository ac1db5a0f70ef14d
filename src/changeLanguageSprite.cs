/*
 * Sets this Image's sprite each frame by indexing ImageSprites with the saved language value, so
 * the array needs an entry for every value that can be stored; a missing key selects index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class changeLanguageSprite : MonoBehaviour
{
	public Sprite[] ImageSprites;
	void Start()
	{
		gameObject.GetComponent<Image>().sprite =ImageSprites[PlayerPrefs.GetInt("language")];
	}
	void Update(){
		gameObject.GetComponent<Image>().sprite =ImageSprites[PlayerPrefs.GetInt("language")];
	}			
}
