/*
 * On scene start, shows the rating pop-up on build index 1 once at least five minutes have passed
 * since a stored timestamp, unless the player has chosen never.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class RatingManager : MonoBehaviour
{


    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("NeverRate") == 0)
        {
            // The first run stores the current time, so the first prompt comes at least five
            // minutes later.
            if (PlayerPrefs.GetInt("GettingFirstInstance") == 0)
            {
                PlayerPrefs.SetString("oldDateTime", System.DateTime.Now.ToString());
                PlayerPrefs.SetInt("GettingFirstInstance", 1);
                PlayerPrefs.Save();
            }
            System.DateTime oldDateTime = System.Convert.ToDateTime(PlayerPrefs.GetString("oldDateTime"));
            System.DateTime currentTime = System.DateTime.Now;
            System.TimeSpan timeResult = currentTime.Subtract(oldDateTime);
            // Whole minutes, truncated: 4 minutes 59 seconds gives 4 and no pop-up, while 7
            // minutes gives 7 and shows it.
            int timeDiff = (int)timeResult.TotalMinutes;
            if (SceneManager.GetActiveScene().buildIndex == 1)
            {
                if (timeDiff >= 5)
                {
                    GameObject.Find("PopupCanvas").GetComponent<PopUpManager>().showRatingPopup();
                    // The timestamp only moves when the pop-up is shown, so the wait restarts from
                    // each prompt.
                    PlayerPrefs.SetString("oldDateTime", currentTime.ToString());
                }
            }
           


        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
