// Plays the Unity player's part: builds the levels that the scenes hold, runs frames and turns lines into input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float Step = 0.0625f;

    public static void Main()
    {
        Console.WriteLine(Start());
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static string Start()
    {
        Engine.BuildLevel = Build;
        Engine.Load(0);
        return Screen();
    }

    static void Build(int level)
    {
        if (level == 0)
        {
            if (PlatformConnectManager.Instance == null)
            {
                new GameObject("PlatformConnectManager").AddComponent<PlatformConnectManager>();
            }
            GameObject_Button menu = new GameObject("GameObject_Button").AddComponent<GameObject_Button>();
            menu.MenuPanel = Panel("MenuPanel", true);
            menu.ShopPanel = Panel("ShopPanel", false);
            menu.ExitPanel = Panel("ExitPanel", false);
            PayConnect pay = new GameObject("PayConnect").AddComponent<PayConnect>();
            pay.payPanel = Panel("payPanel", false);
            pay.payText = pay.payPanel.AddComponent<Text>();
            return;
        }
        GameControl game = new GameObject("GameControl").AddComponent<GameControl>();
        game.images = new Sprite[18];
        for (int i = 0; i < game.images.Length; i++)
        {
            game.images[i] = new Sprite { name = i.ToString() };
        }
        new GameObject("ColorImage") { tag = "ColorImage" }.AddComponent<Image>();
        game.CurScoreText = new GameObject("CurScoreText").AddComponent<Text>();
        game.MaxScoreText = new GameObject("MaxScoreText").AddComponent<Text>();
        game.OverPanel = Panel("OverPanel", false);
        game.Buts = new GameObject[7];
        for (int i = 0; i < game.Buts.Length; i++)
        {
            game.Buts[i] = new GameObject("But" + (i + 1));
            game.Buts[i].transform.position = new Vector3(i, 0, 0);
        }
    }

    static GameObject Panel(string name, bool shown)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(shown);
        return panel;
    }

    // The panel that holds each button; the colour buttons (But) stand on none.
    static string PanelOf(string method) => method switch
    {
        "BeginGame" or "ShopOpenClose" => "MenuPanel",
        "PayBut" or "ClosePayPanel" => "payPanel",
        "ExitGame" or "HiddenExitPanel" => "ExitPanel",
        "RestartGame" or "BackMenu" => "OverPanel",
        "But" => "",
        _ => method.StartsWith("PayProtect") ? "ShopPanel" : null,
    };

    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int number = 0;
        string panel = words.Length > 1 && words[0] == "click" ? PanelOf(words[1]) : null;
        if (panel != null && (panel == "" ? words.Length == 3 && int.TryParse(words[2], out number) : words.Length == 2))
        {
            // A click reaches a button only while its panel is shown.
            if (panel == "" || Engine.Objects.Exists(gameObject => gameObject.name == panel && gameObject.activeSelf))
            {
                foreach (GameObject gameObject in Engine.Objects.ToArray())
                {
                    MonoBehaviour behaviour = gameObject.GetComponent<MonoBehaviour>();
                    behaviour?.GetType().GetMethod(words[1])?.Invoke(behaviour, panel == "" ? new object[] { number } : null);
                }
            }
            Engine.Frame(Step, KeyCode.None, KeyCode.None);
        }
        else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
        {
            Engine.Frame(Step, key, KeyCode.None);
            Engine.Frame(Step, KeyCode.None, key);
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], CultureInfo.InvariantCulture, out float seconds))
        {
            for (float waited = 0; waited < seconds; waited += Step)
            {
                Engine.Frame(Step, KeyCode.None, KeyCode.None);
            }
        }
        else
        {
            return "commands: click METHOD [N] | key Escape | wait SECONDS";
        }
        return Screen();
    }

    // One line of what is on screen: the level, the shown panels, the texts and the sprite that ColorImage shows.
    static string Screen()
    {
        string screen = "level " + Engine.Level;
        foreach (GameObject gameObject in Engine.Objects)
        {
            Text text = gameObject.GetComponent<Text>();
            Image image = gameObject.GetComponent<Image>();
            if (gameObject.activeSelf && (text != null || image != null || gameObject.name.EndsWith("Panel")))
            {
                screen += (" | " + gameObject.name + " " + text?.text + image?.overrideSprite?.name).TrimEnd();
            }
        }
        return screen;
    }
}
