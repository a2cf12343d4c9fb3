// Builds in code the scenes that the Unity project would hold: the menu and the arenas, with the
// objects, names, tags and inspector fields that the scripts look for.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name is registered twice, plain and with the suffix AI: "ILScene" builds the two-player
    /// arena and "ILSceneAI" builds the one against the AI.
    /// </summary>
    static readonly string[] Arenas = { "BastionScene", "ILScene", "SkywireScene", "DATBScene", "WTScene" };

    public static void Register()
    {
        SceneManager.Register("Menu", Menu);
        foreach (string arena in Arenas)
        {
            // All five arena names build the same layout and differ only in the ai flag. Each load
            // calls the builder again, so every visit starts from fresh objects.
            SceneManager.Register(arena, () => Arena(false));
            SceneManager.Register(arena + "AI", () => Arena(true));
        }
    }

    /// <summary>
    /// A root object with a Text. The screen prints it as "name: text" while the object is active
    /// and the Text enabled.
    /// </summary>
    static Text Label(string name, string text)
    {
        Text label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The Text on the button's own object is its visible label. A hidden button is inactive, so
    /// neither the screen nor GameObject.Find (and so the click command) can reach it until
    /// something activates it.
    /// </summary>
    static Button Button(string name, string label, System.Action click, bool hidden = false)
    {
        GameObject holder = new GameObject(name);
        holder.AddComponent<Text>().text = label;
        Button button = holder.AddComponent<Button>();
        button.onClick.AddListener(click);
        holder.SetActive(!hidden);
        return button;
    }

    /// <summary>
    /// The collider is centred on (x, y). For example, WallLeft at x = -20 with size 1 × 25 spans x
    /// from -20.5 to -19.5 and y from -12.5 to 12.5. A box has no Rigidbody2D, so it only registers
    /// overlaps with objects that have one.
    /// </summary>
    static GameObject Box(string name, string tag, float x, float y, float width, float height)
    {
        GameObject box = new GameObject(name) { tag = tag };
        box.transform.position = new Vector3(x, y, 0);
        box.AddComponent<Collider2D>().size = new Vector2(width, height);
        return box;
    }

    static void Menu()
    {
        // One object holds both menu scripts: the main buttons call SceneSelect's methods, and the
        // arena buttons call SceneSwitch's methods.
        GameObject menu = new GameObject("MenuController");
        SceneSelect select = menu.AddComponent<SceneSelect>();
        SceneSwitch scenes = menu.AddComponent<SceneSwitch>();
        select.MainMenu = Label("MainMenu", "Main Menu");
        select.SceneText = Label("SceneText", "");
        select.OptionsText = Label("OptionsText", "");
        // OptionsText and ArenaSelect start inactive, so the screen leaves them out until they are
        // shown.
        select.OptionsText.gameObject.SetActive(false);
        select.ArenaSelect = new GameObject("ArenaSelect");
        select.ArenaSelect.SetActive(false);
        select.Top = new GameObject("Top");
        // The SpriteRenderer makes the screen print Top's position and angle, so any turn given to
        // it can be seen.
        select.Top.AddComponent<SpriteRenderer>();
        select.Top.AddComponent<MenuSpinScript>();
        // With no drawable component, BackgroundSide never appears on the screen.
        select.BackgroundSide = new GameObject("BackgroundSide");

        // The four main buttons start visible. ReturnButton and all ten arena buttons pass hidden
        // = true.
        select.Button1 = Button("Button1", "Two Players", select.CloseEffects);
        select.Button2 = Button("Button2", "Versus AI", select.CloseEffectsAI);
        select.Button3 = Button("Button3", "Options", select.OptionsMenu);
        select.QuitButton = Button("QuitButton", "Quit", select.QuitGame);
        select.ReturnButton = Button("ReturnButton", "Return", select.OpenEffects, true);

        select.BastionButton = Button("BastionButton", "Bastion", scenes.BastionScene, true);
        select.ILButton = Button("ILButton", "IL", scenes.ILScene, true);
        select.SkywireButton = Button("SkywireButton", "Skywire", scenes.SkywireScene, true);
        select.DATBButton = Button("DATBButton", "DATB", scenes.DATBScene, true);
        select.WTButton = Button("WTButton", "WT", scenes.WTScene, true);

        select.BastionButtonAI = Button("BastionButtonAI", "Bastion vs AI", scenes.BastionSceneAI, true);
        select.ILButtonAI = Button("ILButtonAI", "IL vs AI", scenes.ILSceneAI, true);
        select.SkywireButtonAI = Button("SkywireButtonAI", "Skywire vs AI", scenes.SkywireSceneAI, true);
        select.DATBButtonAI = Button("DATBButtonAI", "DATB vs AI", scenes.DATBSceneAI, true);
        select.WTButtonAI = Button("WTButtonAI", "WT vs AI", scenes.WTSceneAI, true);
    }

    // The five arenas share one layout: walls at x = ±20 and y = ±12, the tops at x = ∓5, lava at
    // the lower left and water at the upper right. Against the AI, the second top steers itself.
    static void Arena(bool ai)
    {
        // The tag lets FindGameObjectWithTag("GameController") return this object.
        GameObject controller = new GameObject("GameController") { tag = "GameController" };
        ShakeScript shake = controller.AddComponent<ShakeScript>();
        StartScript start = controller.AddComponent<StartScript>();
        TimerScript timer = controller.AddComponent<TimerScript>();
        // Against the AI, no DisplayScript or PowerScript is added and display and power stay
        // null; their only later uses are inside the !ai branch.
        DisplayScript display = ai ? null : controller.AddComponent<DisplayScript>();
        SpawnScript spawner = controller.AddComponent<SpawnScript>();
        PowerScript power = ai ? null : controller.AddComponent<PowerScript>();

        // The Animator sits on Main Camera, and the screen lists that object once any trigger has
        // been set on it.
        shake.CamAnim = new GameObject("Main Camera").AddComponent<Animator>();

        Text timerText = Label("TimerText", "");
        Text countdownText = Label("CountdownText", "");
        Text damageDisplay = Label("DamageDisplay", "");
        Text winnerText = Label("WinnerText", "");
        Text healthText1 = Label("SpinnerHealthText1", "");
        Text speedText1 = Label("SpinnerSpeedText1", "");
        Text healthText2 = Label("SpinnerHealthText2", "");
        Text speedText2 = Label("SpinnerSpeedText2", "");

        // As a prefab, Sparks stays out of the scene, so it is neither drawn nor run until
        // Instantiate copies it in.
        GameObject sparks = GameObject.Prefab("Sparks");
        sparks.AddComponent<SpriteRenderer>();
        sparks.AddComponent<SparkMovement>();

        GameObject topMove = new GameObject("TopMove");
        // Top parents the new top to its holder while the holder is still at the origin, so the
        // top's local position stays 0. It then moves the holder, which puts top1 at x = -5 and
        // top2 at x = 5.
        GameObject top1 = Top(topMove, "CircleRingPrototype1", -5);
        GameObject topMove2 = new GameObject("TopMove2");
        GameObject top2 = Top(topMove2, "CircleRingPrototype2", 5);
        // Both SpinScripts hold references to both tops and share the one timer text.
        foreach (GameObject top in new[] { top1, top2 })
        {
            SpinScript spin = top.GetComponent<SpinScript>();
            spin.Spinner = top;
            spin.Top1 = top1;
            spin.Top2 = top2;
            spin.TimerText = timerText;
            spin.MenuScene = "Menu";
        }

        // Movement scripts go on the holders. Collision scripts go on the tops themselves, because
        // trigger messages reach only the scripts on the object that owns the collider.
        NewMoveScript1 move1 = topMove.AddComponent<NewMoveScript1>();
        move1.WinnerText = winnerText;
        CollisionScript collision1 = top1.AddComponent<CollisionScript>();
        collision1.Sparks = sparks;
        collision1.DamageDisplay = damageDisplay;
        if (ai)
        {
            // Against the AI, top2 gets AIMove aimed at top1 (stop distance 2) and the AI
            // collision script, in place of the second player's movement and collision scripts.
            AIMove aiMove = top2.AddComponent<AIMove>();
            aiMove.player = top1;
            aiMove.diststop = 2;
            CollisionScriptAI collisionAI = top2.AddComponent<CollisionScriptAI>();
            collisionAI.Sparks = sparks;
            collisionAI.DamageDisplay = damageDisplay;
        }
        else
        {
            topMove2.AddComponent<NewMoveScript2>().WinnerText = winnerText;
            CollisionScript1 collision2 = top2.AddComponent<CollisionScript1>();
            collision2.Sparks = sparks;
            collision2.DamageDisplay = damageDisplay;
        }

        // The side walls are 25 tall at x = ±20. The top and bottom walls are 41 wide at y = ±12
        // and span x from -20.5 to 20.5, so the corners are closed.
        Box("WallLeft", "Walls", -20, 0, 1, 25);
        Box("WallRight", "Walls", 20, 0, 1, 25);
        Box("WallTop", "Walls", 0, 12, 41, 1);
        Box("WallBottom", "Walls", 0, -12, 41, 1);
        // Lava spans x from -12 to -8 and y from -8.5 to -5.5. Water is its mirror image, centred
        // on (10, 7).
        Box("Lava", "Untagged", -10, -7, 4, 3).AddComponent<LavaDamageScript>();
        Box("Water", "Untagged", 10, 7, 4, 3).AddComponent<WaterDamageScript>();

        // Bar returns the child named HealthBar, so each bar script sits on that child under a
        // holder named HealthBarRed or HealthBarBlue. Both bar scripts get both top holders.
        HealthBar healthBar = Bar("HealthBarRed", Color.red).AddComponent<HealthBar>();
        healthBar.Top1 = topMove;
        healthBar.Top2 = topMove2;
        HealthBar2 healthBar2 = Bar("HealthBarBlue", Color.cyan).AddComponent<HealthBar2>();
        healthBar2.Top1 = topMove;
        healthBar2.Top2 = topMove2;
        // The panel's Image starts disabled, so the screen leaves it out.
        new GameObject("EffectPanel").AddComponent<Image>().enabled = false;

        start.CountdownText = countdownText;
        start.Top1 = topMove;
        start.Top2 = topMove2;
        timer.TimerText = timerText;
        timer.MenuScene = "Menu";
        if (!ai)
        {
            display.SpinnerHealthText1 = healthText1;
            display.SpinnerSpeedText1 = speedText1;
            display.SpinnerHealthText2 = healthText2;
            display.SpinnerSpeedText2 = speedText2;
            power.Top1 = topMove;
            power.Top2 = topMove2;
            power.FreezeSelected = true;
        }

        // The four spawn points are at (0, 8), (0, -8), (-12, 0) and (12, 0).
        GameObject[] spawnPoints = { new GameObject("SpawnPoint1"), new GameObject("SpawnPoint2"), new GameObject("SpawnPoint3"), new GameObject("SpawnPoint4") };
        spawnPoints[0].transform.position = new Vector3(0, 8, 0);
        spawnPoints[1].transform.position = new Vector3(0, -8, 0);
        spawnPoints[2].transform.position = new Vector3(-12, 0, 0);
        spawnPoints[3].transform.position = new Vector3(12, 0, 0);
        // Each power-up is a prefab with its own script, a sprite and a collider but no
        // Rigidbody2D, so once instantiated it only registers overlaps with the tops.
        GameObject[] powerUps =
        {
            Pickup<AmplifyScript>("Amplify"), Pickup<BlurScript>("Blur"), Pickup<FireScript>("Fire"),
            Pickup<HealthScript>("Health"), Pickup<ShieldScript>("Shield"), Pickup<SlowTimeScript>("SlowTime"),
        };
        // Private [SerializeField] fields, set as the inspector would.
        BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
        // The fields are looked up by exact name among non-public instance fields. If a field is
        // renamed or made public, GetField returns null and SetValue throws.
        typeof(SpawnScript).GetField("SpawnPoints", field).SetValue(spawner, spawnPoints);
        typeof(SpawnScript).GetField("PowerUps", field).SetValue(spawner, powerUps);
    }

    // A holder with an image child named HealthBar.
    static GameObject Bar(string holder, Color color)
    {
        // The holder is created at the origin, so after SetParent the bar keeps local position 0.
        GameObject bar = new GameObject("HealthBar");
        bar.transform.SetParent(new GameObject(holder).transform);
        bar.AddComponent<Image>().color = color;
        return bar;
    }

    static GameObject Top(GameObject holder, string name, float x)
    {
        // Each top is tagged "Tops". Its Rigidbody2D makes the physics step move it and test it
        // for overlaps, and its Collider2D keeps the 1 × 1 default size.
        GameObject top = new GameObject(name) { tag = "Tops" };
        top.transform.SetParent(holder.transform);
        holder.transform.position = new Vector3(x, 0, 0);
        top.AddComponent<Rigidbody2D>();
        top.AddComponent<Collider2D>();
        top.AddComponent<SpriteRenderer>();
        top.AddComponent<SpinScript>();
        return top;
    }

    static GameObject Pickup<T>(string name) where T : MonoBehaviour, new()
    {
        // The constraint on T matches AddComponent's own, which needs a parameterless constructor.
        GameObject pickup = GameObject.Prefab(name);
        pickup.AddComponent<T>();
        pickup.AddComponent<SpriteRenderer>();
        pickup.AddComponent<Collider2D>();
        return pickup;
    }
}
