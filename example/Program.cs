using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game's scripts: builds a scene's objects, sends them Awake and Start,
/// then sends each typed line's message to the named object.
/// </summary>
public static class Program
{
    // Every object built here, so that inactive ones can be named too.
    static List<GameObject> objects = new List<GameObject>();

    static Program()
    {
        // Every scene holds its own PopupCanvas; PopUpManager keeps only the first.
        SceneManager.sceneLoaded += () => BuildPopupCanvas().SendMessage("Awake");
    }

    public static void Main(string[] args)
    {
        BuildScene(int.Parse(args[0]));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Handle(line);
        }
        PlayerPrefs.Save();
    }

    public static void BuildScene(int buildIndex)
    {
        SceneManager.LoadScene(buildIndex);
        int first = objects.Count;
        Make("Music").AddComponent<MusicManager>().gameObject.AddComponent<AudioSource>();
        GameObject sound = Make("Sound");
        sound.AddComponent<AudioSource>();
        // A blank placeholder for the click sound.
        sound.AddComponent<SoundManager>().buttonClickClip = new AudioClip { name = "click" };
        Make("Ads").AddComponent<AdsInAppManager>().rateUsURL = "market://details?id=com.example.game";
        Make("gamemanager").AddComponent<gamemanager>();
        Make("Barrier").AddComponent<barrier>();
        Make("Barrier2").AddComponent<barrier2>();
        Make("Car").AddComponent<Collider>().gameObject.tag = "stop";
        Make("Rock").AddComponent<Collider>();
        Make("RatingManager").AddComponent<RatingManager>();
        Make("Complete").AddComponent<complete>();
        foreach (GameObject obj in objects.Skip(first).ToList())
        {
            obj.SendMessage("Awake");
        }
        foreach (GameObject obj in objects.Where(o => o).ToList())
        {
            obj.SendMessage("Start");
        }
    }

    /// <summary>
    /// "object message [other object]" sends the message, with the other object's Collider; an
    /// object's name alone prints whether it is active and its components' public fields.
    /// </summary>
    public static void Handle(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            GameObject obj = Find(words[0]);
            if (words.Length > 1)
            {
                obj.SendMessage(words[1], words.Length > 2 ? Find(words[2]).GetComponent<Collider>() : null);
                return;
            }
            Console.WriteLine(obj.name + " active=" + obj.activeSelf);
            foreach (Component component in obj.GetComponents<Component>())
            {
                IEnumerable<string> fields = component.GetType().GetFields().Select(f => f.Name + "=" + f.GetValue(component));
                Console.WriteLine("  " + string.Join(" ", fields.Prepend(component.GetType().Name)));
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }

    static GameObject Find(string name)
    {
        return objects.LastOrDefault(o => o && o.name == name) ?? throw new ArgumentException("no object named " + name);
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject obj = new GameObject(name);
        if (parent)
        {
            obj.transform.SetParent(parent.transform);
        }
        objects.Add(obj);
        return obj;
    }

    static GameObject BuildPopupCanvas()
    {
        GameObject canvas = Make("PopupCanvas");
        PopUpManager popUp = canvas.AddComponent<PopUpManager>();
        GameObject panel = Make("PopUpPanel", canvas);
        panel.SetActive(false);
        popUp.popUpCanvas = panel;
        popUp.popUpHeadingText = Make("HeadingText", panel).AddComponent<Text>();
        popUp.popUpMessageText = Make("MessageText", panel).AddComponent<Text>();
        popUp.okButton = Make("OKButton", panel).AddComponent<Image>();
        popUp.appQuitYesButton = Make("AppQuitYesButton", panel).AddComponent<Image>();
        popUp.appQuitNoButton = Make("AppQuitNoButton", panel).AddComponent<Image>();
        popUp.rateYesButton = Make("RateYesButton", panel).AddComponent<Image>();
        popUp.rateLaterButton = Make("RateLaterButton", panel).AddComponent<Image>();
        popUp.rateNeverButton = Make("RateNeverButton", panel).AddComponent<Image>();
        return canvas;
    }
}
