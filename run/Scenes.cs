// The game's scenes as the engine would load them from its scene files: which objects exist, which
// scripts they carry and what their inspector fields hold. Art is blank placeholders.
using System;
using System.IO;
using System.Reflection;
using EngineHost;
using UnityEngine;

public static class Scenes
{
    public const int Menu = 0;
    public const int Race = 1;
    public const int FreeRun = 2;

    // Art whose size decides whether a button or touch icon can be tapped where it is printed, at
    // the size its layout implies; all other art is 64x64. dialog1 places the stable's right panel
    // so that its + icons lie in their hit boxes (MainScene.Touch.cs); the gift picture and its buy
    // button take the sizes MainScene.Windows.cs gives as its example.
    static readonly (string name, int width, int height)[] ArtSizes =
    {
        ("GUI/dialog1", 440, 560),
        ("GUI/giftpic1", 600, 400),
        ("buyconsume", 200, 80),
    };

    public static void Register()
    {
        foreach (var art in ArtSizes) Host.PlaceholderSizes[art.name] = (art.width, art.height);
        Host.RegisterScene(Menu, BuildMenu);
        Host.RegisterScene(Race, BuildRace);
        Host.RegisterScene(FreeRun, BuildFreeRun);
    }

    static void BuildMenu()
    {
        var menu = new GameObject("MainScene");
        var scene = menu.AddComponent<MainScene>();
        menu.AddComponent<PlatformServices>();
        scene.start = new Texture2D[6];
        scene.flashlight = new Texture2D[4];
        scene.iImg = new Texture2D[4];
        scene.horseRender = new RenderTexture[8];
        scene.ta = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Texts.txt")));
        scene.flurryContainer = new GameObject("flurryContainer");
        scene.flurryContainer.AddComponent<PlatformBridgeStub>();
        scene.GameCenter = new GameObject("GameCenter");
        scene.GameCenter.AddComponent<PlatformServices>();
        Fill(scene);
        var canvas = new GameObject("MainCamvas").AddComponent<MainCamvas>();
        canvas.gbs = Panels("horsePanel", 8);
        for (int i = 1; i <= 3; i++)
            new GameObject("horse" + i).AddComponent<MainSHorse>().transform.position = new Vector3(-4 + 4 * (i - 1), 0, 10);
    }

    static void BuildRace()
    {
        var game = new GameObject("Game").AddComponent<Game>();
        game.one_road_length = 90;
        game.strBox = Place("strBox", 0, -100);
        game.speedBox = Place("speedBox", 0, -100);
        game.foodBox = Place("foodBox", 0, -100);
        game.moneyBox = Place("moneyBox", 0, -100);
        game.mushroom = Place("mushroom", 0, -100);
        game.trapBox = Place("trapBox", 0, -100);
        game.road1 = Place("road1", 0, 0);
        game.road2 = Place("road2", 0, -90);
        Transform[] horses = new Transform[6];
        for (int i = 0; i < 6; i++)
            horses[i] = RaceHorse(game, "horse" + (i + 1), -5 + 2 * i);
        game.horse1 = horses[0];
        game.horse2 = horses[1];
        game.horse3 = horses[2];
        game.horse4 = horses[3];
        game.horse5 = horses[4];
        game.horse6 = horses[5];
        game.tiger1 = RaceHorse(game, "tiger1", -5);
        game.mybug1 = RaceHorse(game, "mybug1", -5);
        game.hrchr1 = RaceHorse(game, "hrchr1", -5);
        game.drago1 = RaceHorse(game, "drago1", -5);
        foreach (Transform mount in new[] { game.horse1, game.tiger1, game.mybug1, game.hrchr1, game.drago1 })
        {
            Child(mount, "dust").AddComponent<ParticleEmitter>();
            Child(mount, "body").AddComponent<SkinnedMeshRenderer>();
        }
        game.horse1Man = Place("horse1Man", -5, 0.5f);
        game.jiangshi = Place("jiangshi", -5, 0);
        Child(game.horse1Man, "body").AddComponent<SkinnedMeshRenderer>();
        Child(game.jiangshi, "body").AddComponent<SkinnedMeshRenderer>();
        game.flurryContainer = new GameObject("flurryContainer");
        game.flurryContainer.AddComponent<PlatformBridgeStub>();
        game.power36Img = new Texture2D[13];
        game.powerImgNum = new Texture2D[13];
        game.sortImg = new Texture2D[6];
        game.fingerone = new Texture2D[3];
        game.fingertwo = new Texture2D[2];
        game.hsImg1 = new Texture2D[3];
        game.hsImg2 = new Texture2D[4];
        Fill(game);
        new GameObject("MainCamvas1").AddComponent<MainCamvas1>().gbs = Panels("mountPanel", 7);
    }

    static void BuildFreeRun()
    {
        var run = new GameObject("GamePDL").AddComponent<GamePDL>();
        run.one_road_length = 180;
        run.horse1 = Place("horse1", 0, 0);
        Fill(run.horse1.gameObject.AddComponent<newHorseprops>());
        Child(run.horse1, "dust").AddComponent<ParticleEmitter>();
        run.road1 = Place("road1", 0, 0);
        run.road2 = Place("road2", 0, -180);
        Fill(run);
    }

    static Transform RaceHorse(Game game, string name, float x)
    {
        Transform horse = Place(name, x, 0);
        var script = horse.gameObject.AddComponent<Horse>();
        script.strBox = game.strBox;
        script.speedBox = game.speedBox;
        script.foodBox = game.foodBox;
        script.moneyBox = game.moneyBox;
        script.mushroom = game.mushroom;
        script.trapBox = game.trapBox;
        Fill(script);
        horse.gameObject.AddComponent<Animation>();
        return horse;
    }

    static Transform Place(string name, float x, float z)
    {
        Transform t = new GameObject(name).transform;
        t.position = new Vector3(x, 0, z);
        return t;
    }

    static GameObject Child(Transform parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent;
        return child;
    }

    static GameObject[] Panels(string name, int count)
    {
        var panels = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            panels[i] = new GameObject(name + i);
            Child(panels[i].transform, name + i + "model");
        }
        return panels;
    }

    // Gives every engine-object field the scene left empty its blank placeholder, named after the
    // field: art, skins, fonts and materials, a sound on the script's own object, and an empty
    // object for a transform or game object. Arrays keep their size and get their empty slots filled.
    public static void Fill(Component script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if (type.IsArray)
            {
                if (field.GetValue(script) is UnityEngine.Object[] slots)
                    for (int i = 0; i < slots.Length; i++)
                        if (slots[i] == null) slots[i] = Make(script, type.GetElementType(), field.Name + i);
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(type) && (UnityEngine.Object)field.GetValue(script) == null)
                field.SetValue(script, Make(script, type, field.Name));
        }
    }

    static UnityEngine.Object Make(Component script, Type type, string name)
    {
        if (type == typeof(AudioSource)) return script.gameObject.AddComponent<AudioSource>();
        if (type == typeof(Transform)) return new GameObject(name).transform;
        if (type == typeof(GameObject)) return new GameObject(name);
        return Host.Placeholder(type, name);
    }
}
