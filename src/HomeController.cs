/*
 * Runs the home menu by moving between the home panel, level select, settings and exit popups,
 * shrinking one with DOTween and growing the next 0.5 s later. The current screen is kept in
 * GameStatic.Instance.typeScene_Popup, and Update uses it to send an Escape press to the matching
 * handler. LockEscape blocks Escape for a short time after each transition so a second press
 * cannot start another one mid-tween. While home is hidden, s1 and s2 receive SetCanFire false,
 * and get true again 0.4 s after home starts growing back. Init and the settings handlers keep the
 * sound and music buttons in step with the GameStatic flags.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using AssemblyCSharp;


public class HomeController : MonoBehaviour
{
    public GameObject Home;
    public GameObject GameSelect;
    public GameObject LockScene;
    public GameObject PopupExitGame;
    public GameObject PopupSetting;
    /// <summary>
    /// Set by LockEscape for 1.1 s, during which Update ignores Escape.
    /// </summary>
    private bool lockEscape = false;
    public GameObject s1;
    public GameObject s2;
    /// <summary>
    /// Becomes true 0.5 s after settings opens, so OnLockSceneClick cannot close settings before
    /// home has finished shrinking.
    /// </summary>
    private bool canClick = false;
    /// <summary>
    /// True from OnSettingClick until OnLockSceneClick closes settings; together with canClick it
    /// decides whether a close request is acted on.
    /// </summary>
    private bool isSetting = false;
    public GameObject BtnSoundEnable;
    public GameObject BtnSoundDisable;
    public GameObject BtnMusicEnable;
    public GameObject BtnMusicDisable;
    public GameObject CscAds;

    // Use this for initialization
    void Start ()
    {
        Init();

        TestAd.Instance.ShowTopBannerAdMod ();
    }

    // Update is called once per frame
    void Update ()
    {
        // The flag is cleared right after the call, so each time it is raised exactly one
        // full-screen ad is requested.
        if (GameStatic.Instance.showFullAds) {
                TestAd.Instance.ShowFullAdmod ();
                GameStatic.Instance.showFullAds = false;
        }

        // Escape acts by the recorded screen: from home it opens the exit prompt, and from level
        // select, settings or exit it goes back to home.
        if (Input.GetKeyDown (KeyCode.Escape) && !lockEscape) {
            switch (GameStatic.Instance.typeScene_Popup) {
                case Constant.TYPE_OF_SCENE_POPUP.Home:
                    OnExitGameClick ();
                    break;
                case Constant.TYPE_OF_SCENE_POPUP.Select_Level:

                    //<------Close popup GameSelect----->
                    GameSelect.transform.DOScale (Vector3.zero, 0.5f);
                    // Home grows only after GameSelect's 0.5 s shrink. This path matches
                    // OnBtnBackClick except that it does not call LockEscape or play the button
                    // sound.
                    DOVirtual.DelayedCall (0.5f, () => {
                        GameStatic.Instance.typeScene_Popup = Constant.TYPE_OF_SCENE_POPUP.Home;
                        //<----- Open GameObject Home ----->
                        Home.transform.DOScale (Vector3.one, 0.5f);
                        // Firing resumes 0.4 s into home's 0.5 s grow, which is 0.9 s after the
                        // Escape press.
                        DOVirtual.DelayedCall (0.4f, () => {
                            s1.SendMessage ("SetCanFire", true);
                            s2.SendMessage ("SetCanFire", true);
                        });
                    });
                    break;
                case Constant.TYPE_OF_SCENE_POPUP.Setting:

                    OnLockSceneClick ();
                    break;
                case Constant.TYPE_OF_SCENE_POPUP.Exit:
                    OnPopupGameExitBtnNoClick ();
                    break;
            }
        }
    }
    void LockEscape() {
        lockEscape = true;
        // 1.1 s outlasts the longest transition, a 0.5 s hide followed by a 0.5 s delayed show
        // (1.0 s in total).
        DOVirtual.DelayedCall (1.1f, () => {
            lockEscape = false;
        });
    }


    void Init ()
    {

        // The visible button shows the current state. For example, musicOn true shows
        // BtnMusicEnable and starts the home music, and clicking that button turns music off.
        if (GameStatic.Instance.musicOn) {
            BtnMusicDisable.SetActive (false);
            BtnMusicEnable.SetActive (true);
            SoundController.Instance.PlayBg_home_2 ();
        } else {
            BtnMusicDisable.SetActive (true);
            BtnMusicEnable.SetActive (false);
        }
        if (GameStatic.Instance.soundOn) {
            BtnSoundDisable.SetActive (false);
            BtnSoundEnable.SetActive (true);
        } else {
            BtnSoundDisable.SetActive (true);
            BtnSoundEnable.SetActive (false);
        }
    }


    void OnPlayClick ()
    {
        LockEscape ();
        GameStatic.Instance.typeScene_Popup = Constant.TYPE_OF_SCENE_POPUP.Select_Level;
        SoundController.Instance.PlaySound_button ();
        // LockScene is turned off here, while the settings and exit paths turn it on.
        LockScene.SetActive(false);
        s1.SendMessage ("SetCanFire", false);
        s2.SendMessage ("SetCanFire", false);
        Home.transform.DOScale (Vector3.zero, 0.5f);
        // Started by name so it can take the panel as its one argument. GameSelect grows after
        // home's 0.5 s shrink.
        StartCoroutine("ScaleShowGameObject", GameSelect);
    }

    /// <summary>
    /// Waits 0.5 s, the length of each hide tween, and then grows go to full size over 0.5 s, so
    /// the two panels animate one after the other.
    /// </summary>
    IEnumerator ScaleShowGameObject(GameObject go){		
		yield return new WaitForSeconds (0.5f);
		go.transform.DOScale (Vector3.one, 0.5f);
	}

	IEnumerator ScaleHideGameObject(GameObject go){
		yield return new WaitForSeconds (0.5f);
		go.transform.DOScale (Vector3.one, 0.5f);
	}

	void EnableLockScene(bool b)
    {
        LockScene.SetActive(b);
    }

    void OnLockSceneClick ()
    {
        // Does nothing unless settings is open and its 0.5 s canClick delay has passed, so early
        // clicks or Escape presses are ignored.
        if (isSetting && canClick) {
            LockEscape ();
            SoundController.Instance.PlaySound_button ();
            //<------Close popup setting----->
            PopupSetting.transform.DOScale (Vector3.zero, 0.5f);
            StartCoroutine("ScaleShowGameObject", Home);
            DOVirtual.DelayedCall(0.4f, ()=> {
                s1.SendMessage ("SetCanFire", true);
                s2.SendMessage ("SetCanFire", true);
            });
            
            // Resetting both flags makes repeat calls do nothing until settings is opened again.
            isSetting = false;
            canClick = false;

            GameStatic.Instance.typeScene_Popup = Constant.TYPE_OF_SCENE_POPUP.Home;
        }
    }

    void OnExitGameClick ()
    {
        LockEscape ();
        GameStatic.Instance.typeScene_Popup = Constant.TYPE_OF_SCENE_POPUP.Exit;
        SoundController.Instance.PlaySound_button ();
        // The lock layer is shown with the exit prompt and turned off again by the No handler.
        EnableLockScene (true);
        s1.SendMessage ("SetCanFire", false);
        s2.SendMessage ("SetCanFire", false);
        //<------Close menu ----->
        Home.transform.DOScale (Vector3.zero, 0.5f);
        //<-----Open popup exitGame ----->
        StartCoroutine("ScaleShowGameObject", PopupExitGame);
    }

    void OnBtnBackClick ()
    {
        LockEscape ();
        GameStatic.Instance.typeScene_Popup = Constant.TYPE_OF_SCENE_POPUP.Home;
        SoundController.Instance.PlaySound_button ();
        //<------Close popup GameSelect----->
        GameSelect.transform.DOScale (Vector3.zero, 0.5f);
        // Home starts growing after GameSelect's 0.5 s shrink, and firing resumes 0.4 s after
        // that.
        DOVirtual.DelayedCall (0.5f, () => {
            GameStatic.Instance.typeScene_Popup = Constant.TYPE_OF_SCENE_POPUP.Home;
            //<----- Open GameObject Home ----->
            Home.transform.DOScale (Vector3.one, 0.5f);
            DOVirtual.DelayedCall (0.4f, () => {
                s1.SendMessage ("SetCanFire", true);
                s2.SendMessage ("SetCanFire", true);
            });
        });

    }

    void OnPopupGameExitBtnYesClick ()
    {
        SoundController.Instance.PlaySound_button ();
        // save
        GameStatic.Instance.SaveData ();
        PopupExitGame.transform.DOScale (Vector3.zero, 0.5f);
        Application.Quit ();  
    }
    void OnPopupGameExitBtnNoClick ()
    {
        LockEscape ();
        GameStatic.Instance.typeScene_Popup = Constant.TYPE_OF_SCENE_POPUP.Home;
        SoundController.Instance.PlaySound_button ();
        EnableLockScene (false);
        PopupExitGame.transform.DOScale (Vector3.zero, 0.5f);
        //<----- Open GameObject Home ----->
        StartCoroutine("ScaleShowGameObject", Home);
        DOVirtual.DelayedCall(0.4f, ()=> {
            s1.SendMessage ("SetCanFire", true);
            s2.SendMessage ("SetCanFire", true);
        });
    }

    void OnSettingClick ()
    {
        LockEscape ();
        GameStatic.Instance.typeScene_Popup = Constant.TYPE_OF_SCENE_POPUP.Setting;
        SoundController.Instance.PlaySound_button ();
        EnableLockScene (true);
        s1.SendMessage ("SetCanFire", false);
        s2.SendMessage ("SetCanFire", false);
        //<------Close menu ----->
        Home.transform.DOScale (Vector3.zero, 0.5f);
        // This delay matches home's 0.5 s shrink and gates OnLockSceneClick through canClick.
        DOVirtual.DelayedCall(0.5f, ()=> {
            canClick = true;
        });
        //<---------Open popup GameSetting---->
        StartCoroutine("ScaleShowGameObject", PopupSetting);
        isSetting = true;
    }

    /// <summary>
    /// Each Enable button turns its setting off and swaps in the Disable button, and each Disable
    /// button does the reverse.
    /// </summary>
    void OnPopupGameSettingBtnSoundEnableClick ()
    {
        SoundController.Instance.PlaySound_button ();
        BtnSoundDisable.SetActive (true);
        BtnSoundEnable.SetActive (false);
        GameStatic.Instance.soundOn = false;

    }

    void OnPopupGameSettingBtnSoundDisableClick ()
    {
        SoundController.Instance.PlaySound_button ();
        BtnSoundDisable.SetActive (false);
        BtnSoundEnable.SetActive (true);
        GameStatic.Instance.soundOn = true;
    }

    void OnPopupGameSettingBtnMusicEnableClick ()
    {
        SoundController.Instance.PlaySound_button ();
        BtnMusicDisable.SetActive (true);
        BtnMusicEnable.SetActive (false);
        GameStatic.Instance.musicOn = false;
        // The music handlers also stop or start playback at once, while the sound handlers only
        // change the flag.
        SoundController.Instance.StopMusic ();
    }

    void OnPopupGameSettingBtnMusicDisableClick ()
    {
        SoundController.Instance.PlaySound_button ();
        BtnMusicDisable.SetActive (false);
        BtnMusicEnable.SetActive (true);
        GameStatic.Instance.musicOn = true;
        SoundController.Instance.StartMusic ();
    }

    public void OnBtnRateClick ()
    {
        // Opens the store listing for this app, built from its bundle identifier.
        Application.OpenURL ("market://details?id=" + Application.bundleIdentifier);
    }

    void OnCscAdsClick ()
    {
        Debug.Log (PamsCscController.Instance.dataConfig.applicationInfo.popup.url);
        // Logs the URL and then opens it from the popup entry of PamsCscController's loaded
        // config.
        Application.OpenURL (PamsCscController.Instance.dataConfig.applicationInfo.popup.url);
    }

    void OnXCscAdsClick ()
    {
        // Only hides the CscAds panel and changes no other state.
        CscAds.SetActive (false);
    }
}
