/*
 * Runs the main menu. It keeps each sound and music button pair in step with GameManager's
 * IsSoundOn and IsMusicOn flags, where 0 means unmuted and 1 means muted, and applies those flags
 * to SoundManager. Start syncs the buttons from the stored flags. Each toggle handler sets its
 * flag, mutes or unmutes, and swaps which button of its pair is visible, so one of the pair shows
 * at a time. Play opens character selection, and several other buttons only write a log line.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
    public GameObject soundBtnOn;
    public GameObject soundBtnOff;
    public GameObject musicBtnOn;
    public GameObject musicBtnOff;
    public GameObject removeAds;

    // Use this for initialization
    void Start()
    {
        SetSoundAndMusic();
    }
    private void OnEnable()
    {
        // An ad shows only while the counter is 0. Raising it keeps later returns to the menu from
        // showing one here.
        if (AdsManager.Instance.counter == 0)
        {
            AdsManager.Instance.ShowFullScreenAds();
            AdsManager.Instance.counter ++;
        }
    }

    // Update is called once per frame
    void Update ()
    {
		
	}

    /// <summary>
    /// when the play button is clicked
    /// the character selection screen opens
    /// </summary>

    public void OnPlayButtonClick()
    {
        SoundManager.PlaySFX("Click");
        GameManager.Instance.OpenCharacterSelectionScreeen();
    }


    public void OnMoreGamesButtonClick()
    {
        Debug.Log("  More Games ");
    }
    public void OnRestoreButtonClick()
    {
        Debug.Log("  RESTRORE  :::: ");
    }
    public void OnGameCenterButtonClick()
    {
        Debug.Log("  On Game Center Button Click : : : : : :");
    }
    public void OnRemoveAdsButtonClick()
    {
        Debug.Log("  On Remove Ads Button Click : : : : : :");
    }
    /// <summary>
    /// 0 unmutes and shows the on button, and any other value mutes and shows the off button. For
    /// example, IsSoundOn 1 gives MuteSFX(true) with soundBtnOff visible.
    /// </summary>
    public void SetSoundAndMusic()
    {
        if (GameManager.Instance.IsSoundOn == 0)
        {
            SoundManager.MuteSFX(false);
            soundBtnOn.SetActive(true);
            soundBtnOff.SetActive(false);
        }
        else
        {
            SoundManager.MuteSFX(true);
            soundBtnOn.SetActive(false);
            soundBtnOff.SetActive(true);
        }
        if (GameManager.Instance.IsMusicOn == 0)
        {
            SoundManager.MuteMusic(false);
            musicBtnOn.SetActive(true);
            musicBtnOff.SetActive(false);
        }
        else
        {
            SoundManager.MuteMusic(true);
            musicBtnOn.SetActive(false);
            musicBtnOff.SetActive(true);
        }
    }
    /// <summary>
    /// Clicking the visible on button turns effects off. The click sound is requested before
    /// MuteSFX(true).
    /// </summary>
    public void OnSoundButtonOnClick()
    {
        SoundManager.PlaySFX("Click");
        GameManager.Instance.IsSoundOn = 1;
        SoundManager.MuteSFX(true);
        soundBtnOff.SetActive(true);
        soundBtnOn.SetActive(false);
    }
    /// <summary>
    /// Clicking the off button stores 0, unmutes effects and shows the on button.
    /// </summary>
    public void OnSoundButtonOffClick()
    {
        SoundManager.PlaySFX("Click");
        GameManager.Instance.IsSoundOn = 0;
        SoundManager.MuteSFX(false);
        soundBtnOff.SetActive(false);
        soundBtnOn.SetActive(true);
    }
    /// <summary>
    /// Same pattern for music: clicking the on button stores 1 and mutes music.
    /// </summary>
    public void OnMusicButtonOnClick()
    {
        SoundManager.PlaySFX("Click");
        GameManager.Instance.IsMusicOn = 1;
        SoundManager.MuteMusic(true);
        musicBtnOff.SetActive(true);
        musicBtnOn.SetActive(false);
    }
    /// <summary>
    /// Stores 0, unmutes music and brings back the on button.
    /// </summary>
    public void OnMusicButtonffClick()
    {
        SoundManager.PlaySFX("Click");
        GameManager.Instance.IsMusicOn = 0;
        SoundManager.MuteMusic(false);
        musicBtnOff.SetActive(false);
        musicBtnOn.SetActive(true);
    }

    public void OpenURL()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.IxmeTec.bubblecandy");
    }

}
