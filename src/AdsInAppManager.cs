using UnityEngine;
using UnityEngine.Advertisements;

public class AdsInAppManager : MonoBehaviour
{
    // The game's store page, opened when the player agrees to rate it.
    public string rateUsURL;

    public void ShowIntersitialAds()
    {
        Advertisement.Show();
    }
    public void showRateUs()
    {
        Application.OpenURL(rateUsURL);
    }
}
