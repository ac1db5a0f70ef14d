using UnityEngine;

/// <summary>
/// The game's canvas controller. Every failure path (penalties, time up, crash zone, health gone)
/// calls levelFail on the one Instance.
/// </summary>
public class CanvasScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it is ready before any Start or Update calls it.
    /// </summary>
    public static CanvasScript Instance;

    public GameObject LevelFailedPanel;

    void Awake()
    {
        Instance = this;
    }

    public void levelFail()
    {
        ConstantClass.isLevelFailed = true;
        LevelFailedPanel.SetActive(true);
    }
}
