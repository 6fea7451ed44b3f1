// The game's three scenes, built as their scene files would build them: plain, empty objects (no
// art) carrying the game's scripts, with their fields set. The host and the tests load them
// through the stand-in's build list.
using System.Linq;
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Given to every enemy, its Body and Head, and the level 17 barrel; the player's JustCheking
    /// mask is 1 &lt;&lt; 8, which is 256, the bit for this layer alone.
    /// </summary>
    public const int EnemyLayer = 8;
    // The enemies to kill on each level, EnemyManager.KillCount.
    public static readonly int[] Kills = { 1, 7, 2, 1, 3, 1, 1, 1, 2, 5, 1, 1, 3, 3, 3, 2, 2, 4, 1, 2, 2, 3, 2, 2, 1, 2, 5, 3, 5, 2 };

    /// <summary>
    /// Clears the list first, so registering again does not add the scenes twice. The order is the
    /// build order: the host loads index 0, which is Splash.
    /// </summary>
    public static void Register()
    {
        SceneManager.buildSettings.Clear();
        SceneManager.buildSettings.Add(("Splash", Splash));
        SceneManager.buildSettings.Add(("Menu", Menu));
        SceneManager.buildSettings.Add(("GamePlay", GamePlay));
    }

    static void Splash()
    {
        AdInitialization ads = Add<AdInitialization>("AdInitialization");
        // Every private instance string field of AdInitialization gets its own name with "-test"
        // added, so a field named x would hold "x-test".
        foreach (FieldInfo id in typeof(AdInitialization).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)))
            id.SetValue(ads, id.Name + "-test");
    }

    static void Menu()
    {
        MenuManager menu = Add<MenuManager>("MenuManager");
        menu.MainCanvas = Obj("MainCanvas");
        // Each name must match a public MenuManager field, since Set finds the field by that name;
        // these panels start hidden.
        foreach (string panel in new[] { "LevelPanel", "Quite", "loading", "GunSelectionPanal", "UpdgradePanal" })
            Set(menu, panel, Obj(panel, null, false));
        menu.LevelPanel.AddComponent<LargeBannerAds>();
        // The turning gun sits under the gun selection panel, so it is hidden whenever that panel
        // is.
        Obj("Gun", menu.GunSelectionPanal.transform).AddComponent<GunRotate>();
        // Six hidden level pages, LevelSe0 to LevelSe5.
        menu.LevelSe = Enumerable.Range(0, 6).Select(page => Obj("LevelSe" + page, menu.LevelPanel.transform, false)).ToArray();
        for (int level = 0; level < 30; level++)
        {
            // Five buttons to a page: level / 5 picks the page, so level 17 goes on LevelSe3. The
            // buttons are named "0" to "29".
            GameObject button = Obj(level.ToString(), menu.LevelSe[level / 5].transform);
            button.AddComponent<Button>();
            button.AddComponent<LevelUnlock>();
        }
        // Sadss gets a clip and plays on awake; Sads gets no clip here.
        menu.Sadss = Add<AudioSource>("Sadss");
        menu.Sadss.clip = new AudioClip { name = "Sadss" };
        menu.Sadss.playOnAwake = true;
        menu.Sads = Add<AudioSource>("Sads");
        menu.MSon = new Sprite { name = "MSon" };
        menu.Msoff = new Sprite { name = "Msoff" };
        menu.Sound_btn = Add<Image>("Sound_btn", menu.MainCanvas.transform);
        menu.Sound_btn.sprite = menu.MSon;
        // Each stat gets a slider at 10 out of 100 and a text whose field name uses the stat's
        // first three letters: Damage gives DamageSlider and DamText, Critical CriText, Reload
        // RelText, Range RanText.
        foreach (string stat in new[] { "Damage", "Critical", "Reload", "Range" })
        {
            Slider slider = Add<Slider>(stat + "Slider", menu.UpdgradePanal.transform);
            slider.maxValue = 100;
            slider.value = 10;
            Set(menu, stat + "Slider", slider);
            Set(menu, stat.Substring(0, 3) + "Text", Add<Text>(stat.Substring(0, 3) + "Text", menu.UpdgradePanal.transform));
        }
        menu.StartMis = Obj("StartMis", menu.GunSelectionPanal.transform);
        menu.UpGd = Obj("UpGd", menu.GunSelectionPanal.transform);
        // The field holds the button's object, not the Button itself.
        menu.sti1 = Add<Button>("sti1", menu.GunSelectionPanal.transform).gameObject;
        menu.Cash12 = Add<Text>("Cash12");
    }

    static void GamePlay()
    {
        GameManager game = Add<GameManager>("GameManager");
        EnemyManager enemies = Add<EnemyManager>("EnemyManager");
        game.ENV = Obj("ENV");
        game.Ms = Add<AudioSource>("Ms");
        game.aaai = Add<AudioSource>("aaai");
        game.aaai.clip = new AudioClip { name = "aaai" };
        AudioManagerBG music = Add<AudioSource>("AudioManagerBG").gameObject.AddComponent<AudioManagerBG>();
        music.CutSceneMusic = new AudioClip { name = "CutSceneMusic" };
        music.DeadMusic = new AudioClip { name = "DeadMusic" };
        game.CanvasCgf = Obj("CanvasCgf");
        game.SBOn = Add<Button>("SBOn", game.CanvasCgf.transform);
        // SBOff starts hidden while SBOn shows.
        game.SBOff = Add<Button>("SBOff", game.CanvasCgf.transform, false);
        game.InstructionPanal = Obj("InstructionPanal");
        game.Instruc = Add<Text>("Instruc", game.InstructionPanal.transform);
        // These panels and cameras start hidden, and each name must match a public GameManager
        // field.
        foreach (string hidden in new[] { "LevelComp", "LevelFail", "PausePanal", "timepanal", "tutorialPanal", "HeliCam", "JailCam", "CarCam", "CarCam1", "HeliCam1" })
            Set(game, hidden, Obj(hidden, null, false));
        // The timer label sits in timepanal, so it shows only with that panel.
        game.m_timerLabel = Add<Text>("m_timerLabel", game.timepanal.transform);
        // The reward texts sit in LevelComp and stay hidden until that panel shows.
        foreach (string reward in new[] { "TarText", "HeadText", "RewardText", "TotalText" })
            Set(game, reward, Add<Text>(reward, game.LevelComp.transform));

        game.Player = Obj("Player");
        game.Player.AddComponent<JustCheking>().layerMask = 1 << EnemyLayer;
        game.Player.AddComponent<GunMecanim>();
        // The bullet is a hidden template: GunHanddle.Shoot copies it at the gun and activates
        // each copy, so this one never flies.
        GameObject bullet = Obj("Bullet", null, false);
        bullet.AddComponent<AS_Bullet>();
        bullet.AddComponent<MeshRenderer>();
        bullet.AddComponent<Bullet_Rotater>();
        Bullet_Camera_Script bulletCamera = bullet.AddComponent<Bullet_Camera_Script>();
        // Obj takes x, z and then height, so Cam sits at (0, 0.3, -2) and starts hidden, while P1,
        // P2 and P3 stay active.
        bulletCamera.Cam = Obj("Cam", bullet.transform, false, 0, -2, 0.3f);
        bulletCamera.P1 = Obj("P1", bullet.transform, true, 0.5f, -1, 0.2f);
        bulletCamera.P2 = Obj("P2", bullet.transform, true, 0, -0.5f, 0.1f);
        bulletCamera.P3 = Obj("P3", bullet.transform, true, 0, -4, 0.5f);
        bulletCamera.After_Effect = Obj("After_Effect", bullet.transform, false);
        game.Player.AddComponent<GunHanddle>().Bullet = bullet;

        // One slot per level, filled by the loop below; each level's objects go under its own
        // root.
        game.Level = new GameObject[30];
        game.Instruction = new string[30];
        enemies.KillCount = Kills;
        // Every level gets the same 20 for FirstCheck and 40 for SecondCheck.
        enemies.FirstCheck = Enumerable.Repeat(20f, 30).ToArray();
        enemies.SecondCheck = Enumerable.Repeat(40f, 30).ToArray();
        for (int i = 0; i < 30; i++)
        {
            // Every level root starts hidden; the assignment stores it in game.Level before its
            // transform is taken.
            Transform root = (game.Level[i] = Obj("Level" + i, null, false)).transform;
            // Placed at height 1.7 at the level's origin.
            Obj("StartingPoint", root, true, 0, 0, 1.7f).tag = "StartingPoint";
            // For i = 1 this gives "Level 2: shoot the 7 marked enemies", since Kills[1] is 7.
            game.Instruction[i] = "Level " + (i + 1) + ": shoot the " + Kills[i] + " marked enemies";
            Level(game, enemies, i, root);
        }
    }

    // Each level's enemies some 60 units in front of its StartingPoint, and the movers that
    // GameManager and EnemyAi reach for on that level.
    static void Level(GameManager game, EnemyManager enemies, int i, Transform root)
    {
        int n = Kills[i];
        // The cases are not in level order; levels 4, 12 to 16, 23 and 24 have none and get a
        // plain row of n enemies from the default.
        switch (i)
        {
            case 0:
                // The helicopter starts hidden at x -40, height 20, z 40 and moves to x -10 at the
                // same height and depth.
                game.heli123 = Obj("heli123", root, false, -40, 40, 20);
                HeliMovement heli = game.heli123.AddComponent<HeliMovement>();
                heli.MvTo = Point(root, -10, 40, 20);
                heli.Speed = 15;
                heli.Distance = 1;
                Obj("Rotor", game.heli123.transform).AddComponent<Rotatiiiiiiiii>();
                // A convoy carrying n riders, here one, with a CarFail trigger at the end of its
                // path.
                game.Convoi = Carrier<CarFail>("Convoi", root, 0, n);
                break;
            case 1:
                game.jail = Add<Animator>("jail", root).gameObject;
                game.Alarm1 = Add<Animator>("Alarm1", root).gameObject;
                // The prisoner stands at x -10, z 30 and walks on to two points further off.
                PrisMoveMent prisoner = Obj("Prisoner", root, true, -10, 30).AddComponent<PrisMoveMent>();
                prisoner.gameObject.AddComponent<Animator>();
                prisoner.MTV = new[] { Point(root, -10, 40), Point(root, -20, 45) };
                prisoner.Speed = 5;
                prisoner.Distance = 1;
                // Seven enemies, Kills[1], that start hidden.
                game.Level2Enemy = Row(root, n);
                foreach (GameObject enemy in game.Level2Enemy)
                    enemy.SetActive(false);
                // A hidden car that drives from x 30 to x 0 at z 55; P2 is a plain hidden object.
                game.P1 = Obj("P1", root, false, 30, 55);
                CarMov car = game.P1.AddComponent<CarMov>();
                car.MvTo = Point(root, 0, 55);
                car.Speed = 10;
                car.Distance = 1;
                game.P2 = Obj("P2", root, false);
                break;
            case 2:
                // One bike carrying Kills[2], two, riders.
                game.Bike1 = Bike(root, 0, n);
                break;
            case 21:
                // Three bikes with one rider each, at x -6, 0 and 6, make up Kills[21], three;
                // level 25 does the same with two bikes for its two.
                game.En22 = new[] { Bike(root, -6, 1), Bike(root, 0, 1), Bike(root, 6, 1) };
                break;
            case 25:
                game.bike2 = new[] { Bike(root, -4, 1), Bike(root, 4, 1) };
                break;
            case 3:
                // Kills[3] is 1, so the row holds one enemy, which runs off to z 90.
                game.En3 = Row(root, n)[0];
                Prisinor_Movement runner = game.En3.AddComponent<Prisinor_Movement>();
                runner.MTV = Point(root, 0, 90);
                runner.Speed = 1.5f;
                runner.Distance = 1;
                break;
            case 5:
                // The level's one enemy walks to z 90. The civilian is built as an enemy and then
                // retagged, so it keeps the enemy layer, hit parts and scripts without the Enemy
                // tag.
                WayyyPoint walker = Row(root, n)[0].AddComponent<WayyyPoint>();
                walker.WayP = Point(root, 0, 90);
                walker.Speed = 1;
                walker.Distance = 1;
                Enemy("Civilian", root, -6, 60).tag = "Untagged";
                break;
            case 6:
                // A moving holder: the enemy row is parented to En6, which walks from z 60 to 75
                // and then 90.
                game.En6 = Obj("En6", root, true, 0, 60);
                Walk(game.En6, root);
                Row(game.En6.transform, n);
                break;
            case 7:
                // Only the first walker is kept in the field; Kills[7] is 1.
                game.En7 = Walkers(root, n)[0];
                break;
            case 8:
                game.Level8 = Walkers(root, n);
                break;
            case 9:
                game.Level9 = Walkers(root, n);
                break;
            case 10:
                // Level 10's walkers are not kept in any field.
                Walkers(root, n);
                break;
            case 22:
                // One walker plus D06 at x 6 give Kills[22], two.
                game.En23 = Walkers(root, 1)[0];
                Enemy("D06", root, 6, 60);
                break;
            case 26:
                game.Prisrunner = Walkers(root, n);
                break;
            case 27:
                game.En27 = Walkers(root, n);
                // A hidden animator object for this level.
                game.C28 = Add<Animator>("C28", root, false).gameObject;
                break;
            case 28:
                game.level28 = Walkers(root, n);
                break;
            case 11:
                // Only the first bomber is stored; Kills[11] is 1.
                game.En11 = Bombers(root, n)[0];
                break;
            case 20:
                game.En21 = Bombers(root, n);
                break;
            case 17:
                // Kills[17] is 4, so Row spaces them 3 apart around x 0, at -4.5, -1.5, 1.5 and
                // 4.5.
                enemies.Enemy19 = Row(root, n);
                foreach (GameObject enemy in enemies.Enemy19)
                    enemy.AddComponent<EnemyAdvanced>();
                GameObject barrel = Obj("Barrel", root, true, 0, 55);
                barrel.tag = "Enemy";
                barrel.layer = EnemyLayer;
                // The barrel's EnemyAi lists the first two of those enemies in Eenmy, so when its
                // DamageManager reaches 0 HP it knocks those two down before Dead runs.
                EnemyAi blast = barrel.AddComponent<EnemyAi>();
                blast.Loin = true;
                blast.Eenmy = enemies.Enemy19.Take(2).ToArray();
                blast.Obj = new RuntimeAnimatorController { name = "Blown" };
                barrel.AddComponent<DamageManager>();
                // The barrel is its own hit part, with no separate Body or Head.
                barrel.AddComponent<Hit_Body>().MainBody = barrel.transform;
                break;
            case 18:
                // The car starts at x -30, z 55 and drives through x -15 to x -5; its one
                // passenger, Kills[18], starts hidden.
                game.En18 = Obj("En18", root, true, -30, 55);
                CarMov drive = game.En18.AddComponent<CarMov>();
                drive.MTV = new[] { Point(root, -15, 55), Point(root, -5, 55) };
                drive.Speed = 10;
                drive.Distance = 1;
                drive.father = Row(root, n)[0];
                drive.father.SetActive(false);
                break;
            case 19:
                game.Heli19 = Heli("Heli19", root, n);
                // Besides the two riders, two walkers named Walker0 and Walker1 go under the
                // helicopter at z 40 and walk to z 60 and then 80.
                game.level19 = Row(game.Heli19.transform, 2, 40, "Walker");
                foreach (GameObject enemy in game.level19)
                    Walk(enemy, root, 60, 80);
                break;
            case 29:
                // Carries Kills[29], two, riders.
                game.Heli29 = Heli("Heli29", root, n);
                break;
            default:
                // A level with no case gets just a row of Kills[i] enemies at z 60.
                Row(root, n);
                break;
        }
    }

    /// <summary>
    /// The arguments run x, z and then height y. The coordinates are world ones, which is why
    /// children are given their parent's x, as Enemy's hit parts and Row's riders are.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true, float x = 0, float z = 0, float y = 0)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent);
        o.transform.position = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// The object takes the given name and holds one T; with active false, the component starts on
    /// a hidden object.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component => Obj(name, parent, active).AddComponent<T>();

    /// <summary>
    /// Looks the field up by name among public fields, so a name with no such field makes the scene
    /// fail to build.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);

    /// <summary>
    /// An active empty marker at height y, 0 by default, kept under the level root.
    /// </summary>
    static Transform Point(Transform root, float x, float z, float y = 0) => Obj("Point", root, true, x, z, y).transform;

    // An enemy: tagged "Enemy" on the enemies' layer, with a Body and a Head that a bullet hits.
    public static GameObject Enemy(string name, Transform parent, float x, float z)
    {
        // Placed at x, ground level, z.
        GameObject enemy = Obj(name, parent, true, x, z);
        enemy.tag = "Enemy";
        enemy.layer = EnemyLayer;
        enemy.AddComponent<Animator>();
        enemy.AddComponent<NavMeshAgent>();
        EnemyAi ai = enemy.AddComponent<EnemyAi>();
        ai.alertTime = 1;
        ai.multiplyBy = 10;
        enemy.AddComponent<DamageManager>();
        // Body at height 1 with radius 0.5 and Head at 1.7 with radius 0.25, both at the enemy's x
        // and z; each Hit_Body sends its hits to the enemy itself.
        foreach ((string part, float y, float radius) in new[] { ("Body", 1f, 0.5f), ("Head", 1.7f, 0.25f) })
        {
            GameObject hit = Obj(part, enemy.transform, true, x, z, y);
            hit.layer = EnemyLayer;
            hit.AddComponent<Hit_Body>().MainBody = enemy.transform;
            hit.GetComponent<CapsuleCollider>().radius = radius;
        }
        return enemy;
    }

    // Enemies side by side, facing away from the player, named Enemy0, Enemy1...
    static GameObject[] Row(Transform parent, int n, float z = 60, string name = "Enemy") =>
        Enumerable.Range(0, n).Select(k => Enemy(name + k, parent, parent.position.x + (k - (n - 1) / 2f) * 3, z)).ToArray();

    // A WayPoint_Script that walks on away from the player.
    static void Walk(GameObject walker, Transform root, float first = 75, float last = 90)
    {
        // Two points straight ahead along z at the walker's own x: z 75 and 90 unless others are
        // given, as level 19 gives 60 and 80.
        WayPoint_Script path = walker.AddComponent<WayPoint_Script>();
        path.MTV = new[] { Point(root, walker.transform.position.x, first), Point(root, walker.transform.position.x, last) };
        path.Speed = 1.5f;
        path.Distance = 1;
    }

    static GameObject[] Walkers(Transform root, int n)
    {
        // Every enemy in the row walks.
        GameObject[] walkers = Row(root, n);
        foreach (GameObject walker in walkers)
            Walk(walker, root);
        return walkers;
    }

    static GameObject[] Bombers(Transform root, int n)
    {
        GameObject[] bombers = Row(root, n);
        foreach (GameObject bomber in bombers)
        {
            // Each bomber gets its own path to z 75 and then 90, a hidden explosion at the end
            // point and five People animators under the level root, so level 20's two bombers add
            // ten.
            BombBlast bomb = bomber.AddComponent<BombBlast>();
            float x = bomber.transform.position.x;
            bomb.MoveTo = new[] { Point(root, x, 75), Point(root, x, 90) };
            bomb.speed = 1.5f;
            bomb.distance = 1;
            bomb.Exp = Obj("Exp", root, false, x, 90);
            bomb.People = Enumerable.Range(0, 5).Select(k => Add<Animator>("People" + k, root).gameObject).ToArray();
        }
        return bombers;
    }

    // A vehicle tagged "CarEnd" with its riders, driven away by a disabled splineMove to a fail
    // trigger at its last waypoint.
    static GameObject Carrier<TFail>(string name, Transform root, float x, int riders) where TFail : Component
    {
        // The carrier stands at z 60 with a collider of radius 1.
        GameObject carrier = Obj(name, root, true, x, 60);
        carrier.tag = "CarEnd";
        carrier.AddComponent<Collider>().radius = 1;
        splineMove move = carrier.AddComponent<splineMove>();
        move.waypoints = new[] { Point(root, x, 80), Point(root, x, 100) };
        move.speed = 2;
        // The splineMove starts disabled, so the carrier stays put until it is enabled; then it
        // heads for z 80 and z 100 at speed 2.
        move.enabled = false;
        // The fail object takes the type's name, such as CarFail or Boxfail, and is a trigger at
        // the last waypoint, z 100.
        GameObject fail = Obj(typeof(TFail).Name, root, true, x, 100);
        fail.AddComponent<Collider>().isTrigger = true;
        fail.AddComponent<TFail>();
        // The riders are centred on the carrier's x at z 60 and, as its children, move with it.
        Row(carrier.transform, riders);
        return carrier;
    }

    static GameObject Bike(Transform root, float x, int riders)
    {
        GameObject bike = Carrier<Boxfail>("Bike", root, x, riders);
        Obj("Wheel", bike.transform, true, x, 60).AddComponent<WheelRotator>();
        return bike;
    }

    // A helicopter on the ground with its riders; HeliMovement flies it off through MTV.
    static GameObject Heli(string name, Transform root, int riders)
    {
        // The helicopter stands on the ground at z 80.
        GameObject heli = Obj(name, root, true, 0, 80);
        // Its engine sound plays from the start.
        AudioSource engine = heli.AddComponent<AudioSource>();
        engine.clip = new AudioClip { name = "Engine" };
        engine.playOnAwake = true;
        HeliMovement fly = heli.AddComponent<HeliMovement>();
        // Three points climbing to heights 20, 40 and 60 at z 100, 140 and 200.
        fly.MTV = new[] { Point(root, 0, 100, 20), Point(root, 0, 140, 40), Point(root, 0, 200, 60) };
        fly.Speed = 2;
        fly.Distance = 1;
        // The riders sit in a row at the helicopter's z 80.
        Row(heli.transform, riders, 80);
        return heli;
    }
}
