using UnityEngine;
using UnityEngine.UI;

public class Points : MonoBehaviour
{   public Text pointsText;
    private bool isLevelFail;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reads the saved score every frame, so changes show without a refresh call; a missing key
        // reads as 0.
        pointsText.text = PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs).ToString();
    }
}
