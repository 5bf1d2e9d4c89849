/*
 * Shows a full-screen ad every time the game-over screen is enabled. Its buttons restart or return
 * home through GameManager and then close this screen.
 */
using UnityEngine;

public class GameOverController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}
    private void OnEnable()
    {
        AdsManager.Instance.ShowFullScreenAds();
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
    public void OnRestartButtonClick()
    {
        SoundManager.PlaySFX("Click");
        // The new game is started before this screen is closed.
        GameManager.Instance.GameStart();
        GameManager.Instance.CloseGameOverScreen();
    }
    public void OnHomeButtonClick()
    {
        SoundManager.PlaySFX("Click");
        GameManager.Instance.OpenMainMenuScreen();
        GameManager.Instance.CloseGameOverScreen();
    }
    public void OpenURL()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.IxmeTec.bubblecandy");
    }

}
