using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour
{

	//text to show the health remaining for the player
	public Text HealthText;

	//check bool
	private bool isLevelFail;

	//variable to store the healthpoints the player has
	public int HealthPoints;

	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{

		// Health is derived each frame from LevelFailCounter: 0 gives 3, 1 gives 2, 2 gives 1, 3
		// gives 0. Any other count keeps the last value.
		if (PointsPopUp.LevelFailCounter == 0)
		{
			HealthPoints = 3;
		}
		if (PointsPopUp.LevelFailCounter == 1)
		{
			HealthPoints = 2;
		}
		if (PointsPopUp.LevelFailCounter == 2)
		{
			HealthPoints = 1;
		}
		if (PointsPopUp.LevelFailCounter == 3)
		{
			HealthPoints = 0;
			// The text line below still runs this frame and shows 0. After that, Update no longer
			// runs.
			this.gameObject.SetActive(false);
		}

		//texkt chnaged to show the number of HealthPoints
		HealthText.text = HealthPoints.ToString();




	}

	

}
