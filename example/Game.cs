// The host's part, which Unity plays for a game: it registers the two scenes and builds them from
// code, runs the frames, and turns each typed line into what a player does.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Registers two scene builders with the engine. Each scene load then rebuilds the whole object
/// graph from code: a Player, a GM, eight CameraShake objects each paired with a SetNormalPos,
/// particles, sound, and that scene's button table. Player, GM and buttons are replaced on every
/// build, so readers must use them after the frame that loads a scene. Do maps a typed line to
/// waiting some frames, a Space press, or a button press plus one frame, then reports Screen.
/// </summary>
public static class Game
{
    public static Player Player;
    public static GM GM;
    static Dictionary<string, (GameObject button, Action press)> buttons;

    public static void Start()
    {
        // Every load runs Build again, so each scene switch makes a fresh Player and GM; only the
        // flag differs between the two scenes.
        Engine.Scenes["SampleScene"] = () => Build(true);
        Engine.Scenes["Upgrades"] = () => Build(false);
        SceneManager.LoadScene("SampleScene");
        // LoadScene only marks the scene as pending, and this frame builds it, so Player, GM and
        // buttons exist once Start returns.
        Engine.Frame();
    }

    /// <summary>
    /// The new GameObject adds itself to the engine's object list, so the component's Start and
    /// Update run from the next frame on.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Writes a field by name, public or private, so private fields can be wired without touching
    /// the scripts; a misspelled name makes GetField return null and the call fails.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .SetValue(target, value);

    static void Build(bool sampleScene)
    {
        var p = Player = Add<Player>("Player");
        p.CoinText = Add<Text>("CoinText");
        p.NeedClicksTXT = Add<Text>("NeedClicksTXT");
        var buyClickers = p.UpgradeClickersButton3 = new GameObject("BuyClickersButton");
        var upgradeClickers = p.UpgradeClickersButton2 = new GameObject("UpgradeClickersButton");
        // Starts hidden, so Do answers "'upgrade' is hidden" until something activates this
        // object.
        upgradeClickers.SetActive(false);
        var shakes = new CameraShake[8];
        for (int i = 0; i < 8; i++)
        {
            var anchor = new GameObject("Anchor" + i).transform;
            // Each shaken object starts at x = i, and its own anchor stays there as the place
            // SetNormalPos is given to return it to.
            anchor.position = new Vector3(i, 0, 0);
            shakes[i] = Add<CameraShake>("Shaken" + i);
            shakes[i].transform.position = anchor.position;
            var normalPos = shakes[i].gameObject.AddComponent<SetNormalPos>();
            Set(normalPos, "originalPos", anchor);
            Set(normalPos, "objectPos", shakes[i].transform);
            // The names run "cameraShake" for i = 0, "cameraShake2" for i = 1, through
            // "cameraShake8" for i = 7; there is no "cameraShake1".
            Set(p, "cameraShake" + (i == 0 ? "" : i + 1), shakes[i]);
        }
        p.ClickParticles = Add<ParticleSystem>("ClickParticles");
        p.ClickParticles2 = Add<ParticleSystem>("ClickParticles2");
        p.Particles3 = Add<ParticleSystem>("Particles3");
        p.notxt = Add<NoTextController>("NoText");
        p.notxt.gameObject.AddComponent<Animator>();
        p.clickAud = Add<AudioSource>("ClickAudio");
        p.Clickaud = new AudioClip { name = "click" };

        var gm = GM = Add<GM>("GM");
        gm.player = p;
        gm.UpgradeClickersButton = buyClickers;
        gm.UpgradeClickersButton1 = upgradeClickers;
        gm.UpgradeClickersTXT = Add<Text>("UpgradeClickersTXT");

        // Rebuilt for each scene, so a name from the other scene answers "is no button in" the
        // current one.
        buttons = new();
        if (sampleScene)
        {
            buttons["click"] = (new GameObject("ClickButton"), p.ClickDef);
            buttons["buy"] = (new GameObject("BuyButton"), gm.BuyClicks);
            var upgrades = Add<UpgradesButton>("UpgradesButton");
            buttons["upgrades"] = (upgrades.gameObject, upgrades.GoToUpgrades);
            var save = Add<SavePlayer>("SaveButton");
            save.player = p;
            buttons["save"] = (save.gameObject, save.PlayerSaving);
        }
        else
        {
            buttons["clickers"] = (buyClickers, gm.BuyClickers);
            buttons["upgrade"] = (upgradeClickers, gm.UpgradeClickers);
            var back = Add<BackButton>("BackButton");
            back.cameraShake = shakes[0];
            back.cameraShake2 = shakes[1];
            buttons["back"] = (back.gameObject, back.GoToBack);
        }
    }

    /// <summary>Plays one typed line and returns what the screen shows after it.</summary>
    public static string Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // "wait 1" runs round(1 / 0.02) = 50 frames; a word after "wait" that is not a number
        // falls through to the button lookup.
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out var seconds))
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
                Engine.Frame();
        else if (line == "space")
        {
            // The key counts as down only during this frame, because Frame clears the pressed keys
            // at its end.
            Engine.Press(KeyCode.Space);
            Engine.Frame();
        }
        else if (!buttons.TryGetValue(line, out var b))
            return "'" + line + "' is no button in " + Engine.Scene;
        else if (!b.button.activeSelf)
            return "'" + line + "' is hidden";
        else
        {
            // The press runs outside any frame; the following frame lets Update and due coroutines
            // react, and it performs any scene load the press asked for.
            b.press();
            Engine.Frame();
        }
        return Screen();
    }

    /// <summary>
    /// The last part depends only on whether the buy-clickers button is active.
    /// </summary>
    public static string Screen() =>
        $"[{Engine.Scene}] coins {Player.CoinText.text} | click upgrade {Player.NeedClicksTXT.text}"
        + $" | clicker upgrade {GM.UpgradeClickersTXT.text}"
        + (GM.UpgradeClickersButton.activeSelf ? " | buy clickers shown" : " | upgrade clickers shown");

    static void Main()
    {
        Start();
        Console.WriteLine(Screen());
        // Reads until end of input, trimming each line so "space" and button names match exactly.
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Do(line.Trim()));
    }
}
