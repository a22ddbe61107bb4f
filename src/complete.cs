/*
 * Runs on the level-complete screen: it turns the music to full volume, shows an interstitial ad
 * and writes the finished level's key, then handles the more, next and home buttons. Environments
 * 1, 2 and 3 keep their current level index under grasslevel, snowlevel and desertlevel, while the
 * level keys share one level prefix. Each button also restores Time.timeScale to 1 before the next
 * scene is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class complete : MonoBehaviour
{
    void Start()
    {

        FindObjectOfType<MusicManager>().GetComponent<AudioSource>().volume = 1;
        
       FindObjectOfType<AdsInAppManager>().ShowIntersitialAds();

        // Writes 0 under level plus the current environment's index; for example, environment 2
        // with snowlevel 4 writes level4 = 0. Any other environment value changes nothing.
        if (PlayerPrefs.GetInt("environment") == 1)
        {

            PlayerPrefs.SetInt("level" + PlayerPrefs.GetInt("grasslevel"), 0);
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetInt("environment") == 2)
        {

            PlayerPrefs.SetInt("level" + PlayerPrefs.GetInt("snowlevel"), 0);
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetInt("environment") == 3)
        {

            PlayerPrefs.SetInt("level" + PlayerPrefs.GetInt("desertlevel"), 0);
            PlayerPrefs.Save();
        }

    }


    // Update is called once per frame
    void Update()
    {

    }
    public void moreBtn()
    {

        if (PlayerPrefs.GetInt("environment") == 1)
        {
            // Copies selected into the environment's level index and reloads through the loading
            // scene; this path calls no Save.
            PlayerPrefs.SetInt("grasslevel", PlayerPrefs.GetInt("selected"));
            Initiate.Fade("loading", Color.black, 3f);

        }
        else if (PlayerPrefs.GetInt("environment") == 2)
        {
            PlayerPrefs.SetInt("snowlevel", PlayerPrefs.GetInt("selected"));
            Initiate.Fade("loading", Color.black, 3f);

        }
        else if (PlayerPrefs.GetInt("environment") == 3)
        {
            PlayerPrefs.SetInt("desertlevel", PlayerPrefs.GetInt("selected"));
            Initiate.Fade("loading", Color.black, 3f);

        }
        Time.timeScale = 1;

    }

    public void nextBtn()
    {
        
        FindObjectOfType<SoundManager>().ButtonSoundClip();

        Time.timeScale = 1;
        // A selected value of 20 is handled as the end of the track: environments 1 and 2 set
        // their Elock key to 0 and reset the level keys, environment 3 only returns to selection,
        // and no level index is advanced.
        if (PlayerPrefs.GetInt("selected") == 20)
        {
            if(PlayerPrefs.GetInt("environment") == 1)
            {
                PlayerPrefs.SetInt("Elock1", 0);
                PlayerPrefs.Save();
                relock();
            }
            else if (PlayerPrefs.GetInt("environment") == 2)
            {
                PlayerPrefs.SetInt("Elock2", 0);
                PlayerPrefs.Save();
                relock();
            }
            Initiate.Fade("selection", Color.black, 3f);
            return;
        }

        if (PlayerPrefs.GetInt("environment") == 1)
        {
            // Advances the index the loading scene will use; for example, grasslevel 6 becomes 7.
            // The checks are separate ifs, but the environment has one value, so at most one of
            // them runs.
            PlayerPrefs.SetInt("grasslevel", PlayerPrefs.GetInt("grasslevel") + 1);
            PlayerPrefs.Save();
            Initiate.Fade("loading", Color.black, 3f);

        }
        if (PlayerPrefs.GetInt("environment") == 2)
        {
            PlayerPrefs.SetInt("snowlevel", PlayerPrefs.GetInt("snowlevel") + 1);
            PlayerPrefs.Save();
            Initiate.Fade("loading", Color.black, 3f);

        }
        if (PlayerPrefs.GetInt("environment") == 3)
        {
            PlayerPrefs.SetInt("desertlevel", PlayerPrefs.GetInt("desertlevel") + 1);
            PlayerPrefs.Save();
            Initiate.Fade("loading", Color.black, 3f);

        }
    }
    public void homeBtn()
    {
       
        FindObjectOfType<SoundManager>().ButtonSoundClip();

        Time.timeScale = 1;
        // Same end-of-track handling as nextBtn, but this path always fades to loadingstart
        // afterwards.
        if (PlayerPrefs.GetInt("selected") == 20)
        {
            if (PlayerPrefs.GetInt("environment") == 1)
            {
                PlayerPrefs.SetInt("Elock1", 0);
                PlayerPrefs.Save();
                relock();
            }
            else if (PlayerPrefs.GetInt("environment") == 2)
            {
                PlayerPrefs.SetInt("Elock2", 0);
                PlayerPrefs.Save();
                relock();
            }
        }
        Initiate.Fade("loadingstart",Color.black, 3f);

        

    }
    public void relock()
    {
      
       
        // Leaves level0 at 0 and level1 to level19 at 1; keys from level20 up are not touched.
        PlayerPrefs.SetInt("level0",0);
        PlayerPrefs.SetInt("level1",1);
        PlayerPrefs.SetInt("level2",1);
        PlayerPrefs.SetInt("level3",1);
        PlayerPrefs.SetInt("level4",1);
        PlayerPrefs.SetInt("level5",1);
        PlayerPrefs.SetInt("level6",1);
        PlayerPrefs.SetInt("level7",1);
        PlayerPrefs.SetInt("level8",1);
        PlayerPrefs.SetInt("level9",1);
        PlayerPrefs.SetInt("level10",1);
        PlayerPrefs.SetInt("level11",1);
        PlayerPrefs.SetInt("level12",1);
        PlayerPrefs.SetInt("level13",1);
        PlayerPrefs.SetInt("level14",1);
        PlayerPrefs.SetInt("level15",1);
        PlayerPrefs.SetInt("level16",1);
        PlayerPrefs.SetInt("level17",1);
        PlayerPrefs.SetInt("level18",1);
        PlayerPrefs.SetInt("level19",1);
        PlayerPrefs.Save();

        

    }
    
   
   

}
