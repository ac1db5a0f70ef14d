/*
 * Cycles the colors of the child arrow sprites on a timer. Start gathers every SpriteRenderer
 * under this object, then repeatedly invokes whichever method methodName names, such as
 * ChangeArrowColor, which steps through five color patterns.
 */
using UnityEngine;

public class ArrowsAnimations : MonoBehaviour {

    public SpriteRenderer[] sprites;
    public string methodName;
    public float startTime,timeRate;
    public int colorCase;
    public Color Color1,Color2;
	void Start () {
        GetSprites();
        // Runs first after startTime seconds, then every timeRate seconds; GetSprites has to run
        // before it so that sprites is filled.
        InvokeRepeating(methodName, startTime, timeRate);
	}
	
	// Update is called once per frame
	void Update () {
	}

    void GetSprites()
    {
        sprites = transform.GetComponentsInChildren<SpriteRenderer>();
    }

    public void ChangeArrowColor()
    {
            // colorCase walks 0 to 4: case 0 paints all four Color1, each next case turns one more
            // sprite from the end to Color2, and case 4 paints all Color2 and wraps to 0. Indexes
            // 0 to 3 need at least four sprites; a colorCase outside 0 to 4 matches no case and
            // changes nothing.
            switch (colorCase)
            {
                case 0:
                    sprites[0].color = Color1;
                    sprites[1].color = Color1;
                    sprites[2].color = Color1;
                    sprites[3].color = Color1;
                    colorCase++;
                    Debug.Log(colorCase);
                    break;
                case 1:
                    sprites[0].color = Color1;
                    sprites[1].color = Color1;
                    sprites[2].color = Color1;
                    sprites[3].color = Color2;
                    colorCase++;
                    Debug.Log(colorCase);
                    break;
                case 2:
                    sprites[0].color = Color1;
                    sprites[1].color = Color1;
                    sprites[2].color = Color2;
                    sprites[3].color = Color2;
                    colorCase++;
                    Debug.Log(colorCase);
                    break;
                case 3:
                    sprites[0].color = Color1;
                    sprites[1].color = Color2;
                    sprites[2].color = Color2;
                    sprites[3].color = Color2;
                    colorCase++;
                    Debug.Log(colorCase);
                    break;
                case 4:
                    sprites[0].color = Color2;
                    sprites[1].color = Color2;
                    sprites[2].color = Color2;
                    sprites[3].color = Color2;
                    colorCase = 0;
                    Debug.Log(colorCase);
                    break;
            }
    }
}
