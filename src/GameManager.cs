using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager Instance;

	public GameObject MainMenuScreen, CharacterSelectionScreen, HudScreen, PauseScreen, GameOverScreen;
	public GameObject TerrainObj;
	public GameObject[] Players;
	public EnemyGenerator EnemySpawner;
	public MissileGenerator MissileSpawner;
	// The seekers a run starts with; GameStart refills MissilePoints from it.
	public int StartMissilePoints;

	public bool isGameStarted, canShoot, canShootMissile;
	public int CurrentSelectedjet, MissilePoints;
	// 0 plays, 1 muted.
	public int IsSoundOn, IsMusicOn;
	// Non-zero once the jet is bought; nothing in the program sells them.
	public int IsJet2Purchased, IsJet3Purchased;
	public Transform PlayerTransform;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		OpenMainMenuScreen ();
	}

	public void OpenMainMenuScreen ()
	{
		MainMenuScreen.SetActive (true);
		CharacterSelectionScreen.SetActive (false);
	}

	public void OpenCharacterSelectionScreeen ()
	{
		CharacterSelectionScreen.SetActive (true);
		MainMenuScreen.SetActive (false);
	}

	public void OpenHudScreen ()
	{
		HudScreen.SetActive (true);
	}

	/// <summary>
	/// The HUD's pause button: game time stops until the pause screen's resume sets it back.
	/// </summary>
	public void OpenPauseScreen ()
	{
		Time.timeScale = 0;
		HudScreen.SetActive (false);
		PauseScreen.SetActive (true);
	}

	public void ClosePauseScreen ()
	{
		PauseScreen.SetActive (false);
	}

	public void CloseGameOverScreen ()
	{
		GameOverScreen.SetActive (false);
	}

	public void DisableTerrainObj ()
	{
		TerrainObj.SetActive (false);
	}

	public void DisablePlayers ()
	{
		foreach (GameObject player in Players)
			player.SetActive (false);
	}

	public void GameStart ()
	{
		isGameStarted = true;
		MissilePoints = StartMissilePoints;
		TerrainObj.SetActive (true);
		Players [CurrentSelectedjet].SetActive (true);
		PlayerTransform = Players [CurrentSelectedjet].transform;
		EnemySpawner.StartEnemySpawner ();
		MissileSpawner.StartMissileSpawner ();
		OpenHudScreen ();
	}

	/// <summary>
	/// The jet was hit: the run stops and the game-over screen opens.
	/// </summary>
	public void GameOver ()
	{
		EnemySpawner.StopEnemySpawner ();
		MissileSpawner.StopMissileSpawner ();
		DisablePlayers ();
		DisableTerrainObj ();
		HudScreen.SetActive (false);
		isGameStarted = false;
		GameOverScreen.SetActive (true);
	}
}
