/*
 * Drives one shared pop-up canvas in three modes: a plain notice with an OK button, a quit
 * confirmation with yes and no buttons, and a rating request with yes, later and never buttons.
 * Each show method turns on its own buttons and turns off the others before it activates the
 * canvas, so the modes never mix. The first instance survives scene loads, and later copies
 * destroy themselves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class PopUpManager : MonoBehaviour
{
    public GameObject popUpCanvas;

    public Text popUpHeadingText;
    public Text popUpMessageText;
    public Image okButton, appQuitYesButton, appQuitNoButton;
    public Image rateYesButton, rateLaterButton, rateNeverButton;
    /// <summary>
    /// Holds the surviving instance, which Awake uses to reject copies created when a scene holding
    /// this object loads again.
    /// </summary>
    private static PopUpManager instance = null;

    // Use this for initialization
    void Awake()
    {
        if (instance)
        {
            // A copy already exists, so this one is removed at once rather than at the end of the
            // frame.
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
    void OnDestroy()
    {
        // Only the registered instance clears the reference, so destroying a rejected copy leaves
        // the surviving one in place.
        if (instance == this)
        {
            instance = null;
        }
    }
    /// <summary>
    /// Leaves the heading and message text untouched, so whatever a caller last wrote into them is
    /// shown.
    /// </summary>
    public void DisplayPopUp()
    {
        appQuitNoButton.gameObject.SetActive(false);
        appQuitYesButton.gameObject.SetActive(false);
        rateYesButton.gameObject.SetActive(false);
        rateLaterButton.gameObject.SetActive(false);
        rateNeverButton.gameObject.SetActive(false);
        okButton.gameObject.SetActive(true);
        popUpCanvas.gameObject.SetActive(true);
    }
    public void OKPressed()
    {
        popUpCanvas.gameObject.SetActive(false);
    }
    public void displayApplicationQuitPopup()
    {
        appQuitNoButton.gameObject.SetActive(true);
        appQuitYesButton.gameObject.SetActive(true);
        okButton.gameObject.SetActive(false);
        rateYesButton.gameObject.SetActive(false);
        rateLaterButton.gameObject.SetActive(false);
        rateNeverButton.gameObject.SetActive(false);
        popUpHeadingText.text = "Alert";
        popUpMessageText.text = "Are you sure you want to quit this game?";
        popUpCanvas.gameObject.SetActive(true);
    }
    public void quitGame()
    {
        Application.Quit();
    }
    public void showRatingPopup()
    {
        rateYesButton.gameObject.SetActive(true);
        rateLaterButton.gameObject.SetActive(true);
        rateNeverButton.gameObject.SetActive(true);
        appQuitNoButton.gameObject.SetActive(false);
        appQuitYesButton.gameObject.SetActive(false);
        okButton.gameObject.SetActive(false);
        popUpHeadingText.text = "RATE THIS GAME";
        popUpMessageText.text = "How do you like this game? Help others by rating it on the AppStore";
        popUpCanvas.gameObject.SetActive(true);
    }
    public void RatingYesPressed()
    {
        FindObjectOfType<AdsInAppManager>().showRateUs();
        popUpCanvas.gameObject.SetActive(false);
    }
    public void RatingNeverPressed()
    {
        // RatingManager.Start checks this key and stops offering the rating pop-up once it is 1.
        PlayerPrefs.SetInt("NeverRate", 1);
        PlayerPrefs.Save();
        popUpCanvas.gameObject.SetActive(false);
    }
}
