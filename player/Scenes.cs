// The scenes, built in code as the missing Unity scene files would hold them: the objects the game
// looks up, its components with their inspector values, and blank art (materials, textures, fonts)
// in the counts the code needs. Objects only looked up by name are left to the engine's blank
// placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// An unknown scene name builds nothing.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Splash": Splash(); break;
            case "Logo": Logo(); break;
            case "Promo": Promo(); break;
            case "Player": Player(); break;
        }
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go, Action<T> inspector = null) where T : Component
    {
        return (T)Engine.Attach(go, typeof(T), c => { if (inspector != null) inspector((T)c); });
    }

    static T Add<T>(string name, GameObject parent, Action<T> inspector = null) where T : Component
    {
        return Add(Obj(name, parent), inspector);
    }

    static Material Mat(string name) { return new Material { name = name, mainTexture = Tex(name) }; }
    /// <summary>
    /// Names run from 0: Mats("Wall", 6) gives Wall0 to Wall5, each with its own texture of the
    /// same name.
    /// </summary>
    static Material[] Mats(string name, int count) { return Enumerable.Range(0, count).Select(i => Mat(name + i)).ToArray(); }
    static Texture Tex(string name) { return new Texture { name = name }; }
    static Texture[] Texs(string name, int count) { return Enumerable.Range(0, count).Select(i => Tex(name + i)).ToArray(); }
    static Font Font() { return new Font { name = "Font" }; }

    static void Renderer(GameObject go, int materials)
    {
        // GetComponent<Renderer> makes a blank MeshRenderer on first use, so this also adds the
        // renderer.
        go.GetComponent<Renderer>().sharedMaterials = Mats(go.name, materials);
    }

    static void Splash()
    {
        // Resources are registered once; a later load of Splash finds the logo and skips the rest.
        if (Resources.Load("Textures/Static/Logo") == null)
        {
            Engine.AddResource("Textures/Static/Logo", Tex("Logo"));
            Engine.AddResource("Player Victory Sparks", Sparks("Player"));
            Engine.AddResource("Enemy Victory Sparks", Sparks("Enemy"));
        }
        Add<LogoSprite>("Logo", null);
    }

    static GameObject Sparks(string side)
    {
        GameObject go = Obj(side + " Victory Sparks");
        // Called only to make the blank ParticleSystem part; the result is not needed.
        Obj("VictorySparks" + side + "Fast", go).GetComponent<ParticleSystem>();
        Obj("VictorySparks" + side + "Glow", go).GetComponent<ParticleSystem>();
        return go;
    }

    static void Logo()
    {
        GameObject timer = Obj("SwitchTimer");
        // Built inactive; GameObject.Attach awakes a behaviour only when its object is active in
        // the hierarchy, so the labels below are not awoken when attached.
        GameObject message = Obj("ArcLordMessage", null, false);
        GameObject[] labels = Enumerable.Range(0, 3).Select(i => Add<FadeLabel>("ArcLordLabel" + i, message, f =>
        {
            f.labelfont = Font();
            f.text = "Line " + (i + 1);
            f.y = 0.1f * i;
            f.fadeDelay = i;
            f.fadeTime = 1f;
            f.SwitchTimer = timer;
        }).gameObject).ToArray();
        // Added after the labels, so the array it gets holds all three.
        Add<SwitchToPlayer>(timer, s => { s.ArcLordMessage = message; s.ArcLordLabels = labels; });
    }

    static void Promo()
    {
        Add<ScreenshotController>("Screenshots", null, s => s.screenshots = Texs("Screenshot", 3));
    }

    static readonly string[] Waypoints = { "ResetPoint", "MainMenu", "InfoMenu", "OptionsMenu", "UpgradeMenu", "LeagueMenu", "ZoomOutPoint", "BallUpgradeMenu", "PaddleUpgradeMenu", "LeagueUnlockMenu" };

    static readonly string[] Announcers = { "GameOver", "Victory", "Champion", "AnnounceNuclearDeflect", "AnnounceTurnSkip", "GameNumLabel", "GameNumNumber" };

    static readonly string[] NameLabels = { "PlayerNameLabel", "PlayerNameLabelLeftReflect", "PlayerNameLabelTopReflect", "OpponentNameLabel", "OpponentNameLabelLeftReflect", "OpponentNameLabelTopReflect" };

    static readonly string[] MenuLabels = { "BallMenuCreditsScreen", "BallUpgradeCreditsScreen", "BallMenuCostLabel", "BallMenuCreditsScreenSub1", "BallMenuCreditsScreenSub2", "BallMenuUpgradeLeftScreen", "BallMenuUpgradeLeftScreenSub1", "BallMenuUpgradeLeftScreenSub2", "BallMenuUpgradeRightScreen", "BallMenuUpgradeRightScreenSub1", "BallMenuUpgradeRightScreenSub2", "BallMenuResearchButton", "PaddleUpgradeCreditsScreen", "PaddleMenuDescriptionScreenSub1", "PaddleMenuDescriptionScreenSub2", "PaddleMenuUpgradeLeftButton", "PaddleMenuUpgradeRightButton", "PaddleMenuUpgradeRightScreen", "LeagueUnlockMenuCreditsScreen", "LeagueUnlockMenuDescScreenSub1", "LeagueUnlockMenuDescScreenSub2", "LeagueUnlockMenuUnlockButton", "LeagueUnlockMenuCancelButton" };

    // Start order matters (the scene's script execution order): the audio and the menu camera
    // first, the flickers before the room that hides them, the menu controller last.
    static void Player()
    {
        GameObject audio = Obj("AudioPlayer"), field = Obj("GameField"), menu = Obj("Menu");
        Add<AudioManager>(audio);
        Add<SoundController>("_SoundController", audio);

        Add<Camera>("Menu Camera", menu);
        // Puts the controller on the object the Menu Camera was just added to, looked up by its
        // name.
        Add<MenuCamController>(GameObject.Find("Menu Camera"));
        // Waypoints sit 10 apart along x under Menu: index 2, InfoMenu, is at local (20, 2, -10).
        for (int i = 0; i < Waypoints.Length; i++) Obj(Waypoints[i], menu).transform.localPosition = new Vector3(10 * i, 2, -10);
        Obj("MenuFloor", menu);

        Add<LogicController>("GameLogic", field, l => { l.wallMats = Mats("Wall", 6); l.wallLineMat = Mat("WallLine"); });
        Add<Interface>("Interface", field, u =>
        {
            u.UITexture = Texs("UI", 26);
            u.UIDigitGlowRight = Texs("DigitGlowRight", 9);
            u.UIDigitGlowLeft = Texs("DigitGlowLeft", 9);
        });
        Add<AdController>("AdManager", field);
        Add<Camera>("Main Camera", field);
        Add<BallController>("Ball", field, b => { b.ballMaterials = Mats("Ball", 9); b.ballRenderMaterials = Mats("BallRender", 3); });
        Add<Spinner>("Original Sphere", field);
        Add<PaddleController>("Paddle", field);
        Add<EnemyController>("EnemyPaddle", field);
        GameObject flickers = Obj("CrosslineFlickers", field);
        // Ten flickers, CrosslineFlick0 to CrosslineFlick9, each with a child named Line.
        for (int i = 0; i < 10; i++) Obj("Line", Add<CrosslineFlickerController>("CrosslineFlick" + i, flickers, c => c.alpha = 0.5f).gameObject);
        GameObject room = Obj("Room", field);
        Add<WallController>(room, w =>
        {
            w.matLineThinClose = Mat("LineThinClose"); w.matLineThinFar = Mat("LineThinFar");
            w.matLineCornerClose = Mat("LineCornerClose"); w.matLineCross = Mat("LineCross");
            w.matLineThinCloseReflect = Mat("LineThinCloseReflect"); w.matLineThinFarReflect = Mat("LineThinFarReflect");
            w.matLineCrossReflect = Mat("LineCrossReflect");
        });
        Add<RoomAnimController>(room, r => r.laserMaterial = Mat("Laser"));
        Add<ParticleController>("VictoryParticles", field, p => p.materialList = Mats("Victory", 2));
        GameObject splortches = Obj("BioSplortches", field);
        // Called twice, giving Splortch0 to Splortch3 and SplortchReflect0 to SplortchReflect3 as
        // children of BioSplortches.
        Func<string, GameObject[]> splortch = n => Enumerable.Range(0, 4).Select(i => Add<BioSplortch>(n + i, splortches).gameObject).ToArray();
        Add<BioSplortchController>(splortches, b => { b.Splortch = splortch("Splortch"); b.SplortchReflect = splortch("SplortchReflect"); });
        GameObject vs = Obj("VsFlash", field);
        Add<VsController>(vs, v =>
        {
            v.vsLabel = Obj("VsLabel", vs);
            v.vsFlare = Obj("VsFlare", vs);
            v.vsPlayerLabel = Label("VsPlayerLabel", vs, "Player");
            v.vsOpponentLabel = Label("VsOpponentLabel", vs, "");
        });
        foreach (string name in new[] { "NuclearFlash", "BlackoutFlash" }) Add<FlashController>(name, field, f => { f.color = Color.white; f.lerpSpeed = 0.05f; });
        // Each lambda keeps its own name, since C# gives every foreach iteration a fresh variable.
        foreach (string name in new[] { "Launch Button Left", "Launch Button Right" }) Add<UIElement>(name, field, e => e.Tex = Tex(name));
        foreach (string name in Announcers) Renderer(Add<AnnouncerAnim>(name, field).gameObject, 2);
        foreach (string name in new[] { "EMPShockPlayerPaddle", "EMPShockEnemyPaddle", "EMPShock" })
        {
            GameObject shock = Obj(name, field);
            // Every shock gets its own Sub child and its own three materials, Shock0 to Shock2.
            Add<EMPShockController>(shock, e => { e.ShockMaterials = Mats("Shock", 3); e.EMPShockSub = Obj(name + "Sub", shock); });
        }
        foreach (string name in new[] { "ShockOut0", "ShockOut1", "ShockIn0", "ShockIn1", "ShockIn2", "ShockIn3" }) Add<ShockwaveController>(name, field);
        Add<ExplosionController>("ExplosionGlow", field);
        Add<LivesDispalyMaterialsList>("LivesDisplay", field, l => { l.materials = Mats("Lives", 11); l.reflect = Mats("LivesReflect", 11); });
        // Player labels read Player; opponent labels start blank.
        foreach (string name in NameLabels) Label(name, field, name.StartsWith("Player") ? "Player" : "");

        // A renderer with 54 blank materials, MenuMaterialList0 to MenuMaterialList53.
        Renderer(Obj("MenuMaterialList", menu), 54);
        foreach (string name in new[] { "PlayButton", "PlayButtonReflect", "ToUpgradeMenuButton", "ToUpgradeMenuButtonReflect" })
            Add<SineScaler>(name, menu, s => { s.maxSize = 1.1f; s.minSize = 1f; s.speed = 3f; });
        foreach (string name in MenuLabels) Add<UILabel>(name, menu, l => l.TextFont = Font());
        // Each GetComponent call makes the object's blank Collider.
        foreach (string name in new[] { "VolumeBarMin", "VolumeBarMax", "SensitivityBarMin", "SensitivityBarMax", "LeagueUnlockMenuBackTouchArea" }) Obj(name, menu).GetComponent<Collider>();
        Add<MenuController>(menu);
    }

    static GameObject Label(string name, GameObject parent, string text)
    {
        return Add<TextureLabel>(name, parent, l =>
        {
            l.CharacterTexture = Mat("Characters");
            // The text field is private, so it is set by reflection; if it is renamed, GetField
            // returns null and SetValue throws.
            typeof(TextureLabel).GetField("text", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(l, text);
        }).gameObject;
    }
}
