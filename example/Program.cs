// The example plays Unity's part: it builds scene 0 in code, calls Start and Update as Unity would,
// and turns each line typed on standard input into the click that a user would make.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Host.Load();
Console.WriteLine(Host.Screen());
Console.WriteLine(Host.Usage);
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine(Host.Do(line));
}

public static class Host
{
    public const string Usage = "commands: menu, powerup, egg, shop, close, buy ID, coins ID, gems ID, wait SECONDS, restart";
    private const BindingFlags AllFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    private static MainButtons mainButtons;
    private static PanelButtons panelButtons;
    private static Image[] tabs;
    private static GameObject[] levels;
    private static Dictionary<string, ShopButton> shopRows;
    private static Dictionary<string, LavelButton> lavelRows;

    /// <summary>
    /// Loads scene 0 afresh: the old scene's objects are gone, PlayerPrefs stay.
    /// </summary>
    public static void Load()
    {
        GameObject.inScene.Clear();
        started.Clear();
        SceneManager.sceneToLoad = null;
        Time.deltaTime = 0.25f;

        levels = new[] { new GameObject("Farm"), new GameObject("Desert"), new GameObject("Moon") };
        GameObject controller = Tagged("GameController");
        Set(controller.AddComponent<GameController>(), ("lavelObjects", levels), ("coins", 100f), ("gems", 30f));
        controller.AddComponent<Purchaser>();
        Set(Tagged("Enemy").AddComponent<Enemy>(), ("bossConta", 2));
        GameObject audio = Tagged("AudioManager");
        audio.AddComponent<AudioSource>();
        Set(audio.AddComponent<AudioManager>(), ("clips", new[] { new AudioClip { name = "button" }, new AudioClip { name = "buy" } }));

        GameObject menu = new GameObject("menu");
        menu.transform.localPosition = new Vector3(900, 0, 0);
        GameObject panel4 = new GameObject("panel4");
        panel4.transform.localPosition = new Vector3(0, -181, 0);
        tabs = new[] { "powerup", "egg", "shop" }.Select(name => new GameObject(name + " tab").AddComponent<Image>()).ToArray();
        Array.ForEach(tabs, tab => tab.color = new Color32(0, 204, 195, 255));
        mainButtons = Set(menu.AddComponent<MainButtons>(), ("shopMenu", menu));
        panelButtons = Set(menu.AddComponent<PanelButtons>(), ("panelMain", menu), ("panel4", panel4), ("g", tabs));

        // id, starting price and value, level required: row 2 unlocks at exactly bosses beaten + 1,
        // o2 is locked, and o1 and o3 cost more than the starting coins.
        shopRows = new Dictionary<string, ShopButton>();
        foreach ((string id, float price, float value, int required) in new[] { ("1", 100f, 1f, 0), ("2", 50f, 1f, 3),
            ("3", 20f, 0f, 0), ("o0", 10f, 0f, 0), ("o1", 1000f, 0f, 0), ("o2", 30f, 0f, 4), ("o3", 20000f, 0f, 0) })
        {
            GameObject production = null;
            if (id.StartsWith("o"))
            {
                production = new GameObject("object " + id);
                production.SetActive(false);
                Set(production.AddComponent<ObjectRevenue>(), ("value", 0.5f));
            }
            shopRows[id] = Set(new GameObject("shop " + id).AddComponent<ShopButton>(),
                ("id", id), ("price", price), ("value", value), ("lvlRecuerd", required), ("myObject", production));
        }

        lavelRows = new Dictionary<string, LavelButton>();
        foreach ((int id, string name, int required, float coin, float gem) in new[] { (1, "Desert", 2, 50f, 10f), (2, "Moon", 5, 5000f, 500f) })
        {
            lavelRows[id.ToString()] = Set(new GameObject("lavel " + id).AddComponent<LavelButton>(), ("id", id), ("name", name),
                ("description", "Hens lay on the " + name), ("lavelRequared", required), ("priceCoin", coin), ("priceGem", gem));
        }

        // The store's side: a price text for each product.
        string[] storeIds = { "180", "500", "1200", "3100", "6500", "14000", "ads", "treeMoney" };
        string[] products = { Purchaser.PRODUCT_180_GEMS, Purchaser.PRODUCT_500_GEMS, Purchaser.PRODUCT_1200_GEMS, Purchaser.PRODUCT_3100_GEMS,
            Purchaser.PRODUCT_6500_GEMS, Purchaser.PRODUCT_14000_GEMS, Purchaser.PRODUCT_REMOVE_ADS, Purchaser.PRODUCT_TREE_MONEY };
        string[] prices = { "$0.99", "$1.99", "$4.99", "$9.99", "$19.99", "$39.99", "$2.49", "$7.99" };
        for (int i = 0; i < storeIds.Length; i++)
        {
            StoreStandIn.prices[products[i]] = prices[i];
            Set(Tagged("IapButton", "store " + storeIds[i]).AddComponent<IapShopButton>(), ("id", storeIds[i]));
        }
        StartNew();
    }

    /// <summary>
    /// One line typed by the user: a click, a wait or a restart. Returns what the screen then shows.
    /// </summary>
    public static string Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : string.Empty;
        try
        {
            switch (words.FirstOrDefault())
            {
                case "menu": mainButtons.MainMenuButton(); break;
                case "powerup": panelButtons.PowerUpButton(tabs[0]); break;
                case "egg": panelButtons.EggButton(tabs[1]); break;
                case "shop": panelButtons.ShopButton(tabs[2]); break;
                case "close": panelButtons.CloseButton(); break;
                case "buy": shopRows[arg].BuyButton(); break;
                case "coins": lavelRows[arg].ButLavelCoin(); break;
                case "gems": lavelRows[arg].BuyLavelGem(); break;
                case "wait":
                    for (float t = float.Parse(arg, CultureInfo.InvariantCulture); t > 0; t -= Time.deltaTime)
                    {
                        Frame();
                    }
                    break;
                case "restart": Load(); break;
                default: return Usage;
            }
        }
        catch (Exception e) when (e is KeyNotFoundException || e is FormatException)
        {
            return Usage;
        }
        if (SceneManager.sceneToLoad == 0)
        {
            Load();
        }
        // The rows' own refresh, as the scene's events call it after each change.
        foreach (MonoBehaviour c in Components())
        {
            (c as ShopButton)?.StartUpdate();
            (c as LavelButton)?.UpdateBUtton();
        }
        return Screen();
    }

    /// <summary>
    /// Each game component's public numbers and its texts, images and objects, a line each, then
    /// the last sound played.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        screen.AppendLine("level shown: " + string.Join(",", levels.Where(o => o.activeSelf).Select(o => o.name)));
        // The game's own classes are the ones outside any namespace.
        foreach (MonoBehaviour c in Components().Where(c => c.GetType().Namespace == null))
        {
            string fields = string.Join(" ", c.GetType().GetFields(AllFields | BindingFlags.DeclaredOnly)
                .Select(f => Show(f, f.GetValue(c))).Where(shown => shown != null));
            if (fields.Length > 0)
            {
                screen.AppendLine(c.gameObject.name + ": " + fields);
            }
        }
        AudioClip sound = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<AudioSource>().clip;
        return screen + "sound: " + (sound == null ? "none" : sound.name);
    }

    private static string Show(FieldInfo field, object value)
    {
        string shown = value switch
        {
            TextMeshProUGUI text => "\"" + text.text + "\"",
            Image image => Colour(image),
            Image[] images => string.Join(" ", images.Select(Colour)),
            GameObject o => (o.activeSelf ? "shown" : "hidden") + " at " + o.transform.localPosition.x + "," + o.transform.localPosition.y,
            float or int or bool when field.IsPublic => string.Format(CultureInfo.InvariantCulture, "{0:0.##}", value),
            _ => null
        };
        return shown == null ? null : field.Name + "=" + shown;
    }

    private static string Colour(Image image)
    {
        return image.color.r + "," + image.color.g + "," + image.color.b + (image.gameObject.activeSelf ? "" : " hidden");
    }

    private static IEnumerable<MonoBehaviour> Components()
    {
        return GameObject.inScene.ToList().Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
    }

    /// <summary>
    /// As in Unity, Start runs once on each active component before its first Update.
    /// </summary>
    private static void StartNew()
    {
        foreach (MonoBehaviour c in Components().Where(started.Add))
        {
            Call(c, "Start");
        }
    }

    private static void Frame()
    {
        StartNew();
        foreach (MonoBehaviour c in Components())
        {
            Call(c, "Update");
        }
    }

    private static void Call(MonoBehaviour c, string method)
    {
        c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(c, null);
    }

    private static GameObject Tagged(string tag, string name = null)
    {
        return new GameObject(name ?? tag) { tag = tag };
    }

    /// <summary>
    /// Puts inspector values into the component's fields, private ones too, as Unity's serializer
    /// does. Each text or image field left empty gets an object of its own, as the scene links it.
    /// </summary>
    private static T Set<T>(T component, params (string name, object value)[] values) where T : MonoBehaviour
    {
        foreach ((string name, object value) in values)
        {
            typeof(T).GetField(name, AllFields).SetValue(component, value);
        }
        foreach (FieldInfo field in typeof(T).GetFields(AllFields).Where(f => f.GetValue(component) == null))
        {
            if (field.FieldType == typeof(TextMeshProUGUI) || field.FieldType == typeof(Image))
            {
                GameObject ui = new GameObject(component.gameObject.name + " " + field.Name);
                field.SetValue(component, field.FieldType == typeof(Image) ? ui.AddComponent<Image>() : ui.AddComponent<TextMeshProUGUI>());
            }
        }
        return component;
    }
}
