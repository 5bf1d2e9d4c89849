/*
 * Lets the player browse three jets by sliding their panels sideways, and start a game with the
 * one on show. currentJetNo, from 0 to 2, tracks the jet on show. Each arrow handler moves it by
 * one, tweens the outgoing panel off to ±3000 local X and the incoming panel to 0, and hides an
 * arrow at either end of the range. Selecting passes the index to GameManager and starts the game.
 * Jets 1 and 2 start only if GameManager's purchase flag is nonzero, unless IsDebug is set.
 */
using UnityEngine;


using UnityEngine.SocialPlatforms;


public class CharacterSelection : MonoBehaviour {

	/// <summary>
	/// Starts at 0 by default and is never reset in OnEnable, so reopening the screen keeps the
	/// last jet browsed.
	/// </summary>
	int currentJetNo;
	public GameObject Jet1, Jet2, Jet3;
	public GameObject rigthArrowButton, leftArrowButton;

    public bool IsDebug;

	// Use this for initialization
	void Start () {
		// Index 0 has nothing to its right, so the right arrow starts hidden.
		rigthArrowButton.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		
	}
	public void OnEnable()
	{
	}
	public void OnHomeButtonClicked()
	{
		GameManager.Instance.OpenMainMenuScreen ();
	}
	public void OnLeftArrowButtonClicked()
	{
        SoundManager.PlaySFX("Slide");
        // The left arrow raises the index. At 0 it shows Jet2. At 1 it shows Jet3 and hides the
        // left arrow, since 2 is the last. At 2 no case matches, so only the sound plays.
        switch (currentJetNo) {
		case 0:
			currentJetNo = 1;
			TweenMove (Jet1, -3000f);
			TweenMove (Jet2, 0f);
			rigthArrowButton.SetActive (true);
			break;
		case 1:
			currentJetNo = 2;
			TweenMove (Jet2, -3000f);
			TweenMove (Jet3, 0f);
			leftArrowButton.SetActive (false);
			break;
		}
	}
	public void OnRightArrowButtonClicked()
	{
        SoundManager.PlaySFX("Slide");
        // Mirrors the left handler, with panels leaving to +3000. Going from 2 to 1 shows the left
        // arrow again, and going from 1 to 0 hides the right one.
        switch (currentJetNo) {
		case 2:
			currentJetNo = 1;
			TweenMove (Jet3, 3000f);
			TweenMove (Jet2, 0f);
			leftArrowButton.SetActive (true);
			break;
		case 1:
			currentJetNo = 0;
			TweenMove(Jet2, 3000f);
			TweenMove (Jet1, 0f);
			rigthArrowButton.SetActive (false);
			break;
		}
	}

	public void OnSelectionButtonClick()
    {
        SoundManager.PlaySFX("Click");
        if (IsDebug)
        {
            GameManager.Instance.CharacterSelectionScreen.SetActive(false);
            GameManager.Instance.CurrentSelectedjet = currentJetNo;
            GameManager.Instance.GameStart();
        }
        else
        {
            if (currentJetNo == 0)
            {
                GameManager.Instance.CharacterSelectionScreen.SetActive(false);
                GameManager.Instance.CurrentSelectedjet = currentJetNo;
                GameManager.Instance.GameStart();
            }
            else if (currentJetNo == 1)
            {
                // A flag of 0 means not bought, and then the click only plays its sound.
                if (GameManager.Instance.IsJet2Purchased == 0)
                {
                }
                else
                {
                    GameManager.Instance.CharacterSelectionScreen.SetActive(false);
                    GameManager.Instance.CurrentSelectedjet = currentJetNo;
                    GameManager.Instance.GameStart();
                }
            }
            else if (currentJetNo == 2)
            {
                if (GameManager.Instance.IsJet3Purchased == 0)
                {
                }
                else
                {
                    GameManager.Instance.CharacterSelectionScreen.SetActive(false);
                    GameManager.Instance.CurrentSelectedjet = currentJetNo;
                    GameManager.Instance.GameStart();
                }
            }
        }
	}

	/// <summary>
	/// Tweens local X linearly over 0.6 seconds, so both panels from one click move together.
	/// </summary>
	private void TweenMove(GameObject panel , float value)
	{
		LeanTween.moveLocalX(panel, value, 0.6f).setEase (LeanTweenType.linear);
	}
    public void OpenURL()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.IxmeTec.bubblecandy");
    }
}
