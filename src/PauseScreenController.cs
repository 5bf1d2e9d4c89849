/*
 * Handles the pause screen's buttons. Both set Time.timeScale back to 1 so the game runs at normal
 * speed. Resume returns to the HUD. Home tears down the running game's terrain, spawners and
 * players before opening the main menu.
 */
using UnityEngine;

public class PauseScreenController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    public void OnPlayButtonClick()
    {
        SoundManager.PlaySFX("Click");
        Time.timeScale = 1f;
        GameManager.Instance.OpenHudScreen();
        GameManager.Instance.ClosePauseScreen();
    }
    public void OnHomeButtonClick()
    {
        // Teardown runs before the menu opens, so no spawner keeps adding objects behind the menu.
        GameManager.Instance.DisableTerrainObj();
        SoundManager.PlaySFX("Click");
        Time.timeScale = 1f;
        GameManager.Instance.EnemySpawner.StopEnemySpawner();
        GameManager.Instance.MissileSpawner.StopMissileSpawner();
        GameManager.Instance.DisablePlayers();
        GameManager.Instance.OpenMainMenuScreen();
        GameManager.Instance.ClosePauseScreen();
    }
}
