/*
 * Builds every scene in code and registers one builder per scene name with the engine, so loading
 * a name runs its builder. Each builder creates objects carrying the game's scripts and sets
 * inspector-style values on them. It then calls Fill, which gives each still-null public field of
 * a script a fresh object named after the type and field, and can hide some of them. Because Fill
 * only touches null fields, anything set before Fill is kept. Shared prefabs and sprite arrays are
 * made first so that several scripts can hold the same instance.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code, as the scene files would: the game's scripts, their inspector values,
/// and a plain object for every single UI or object field. Sprites and sounds are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These counts size the sprite and image arrays below; DataM receives the same numbers, so its
    /// counts match the lengths of its arrays.
    /// </summary>
    public const int DrillNum = 63, ItemNum = 310, ItemRoyalNum = 46, HiddenDrillNum = 14;

    public static void Register()
    {
        // LOGO needs no values of its own; Fill alone supplies every field.
        Engine.RegisterScene("LOGO", () => Fill(Make<LOGO>("LOGO")));
        Engine.RegisterScene("game", Game);
        Engine.RegisterScene("mini", Mini);
        Engine.RegisterScene("Basics", Basics);
        Engine.RegisterScene("Sequences", Sequences);
    }

    static void Game()
    {
        // One array serves both DataM.PieceSprite and every PieceCtrl, so they all see the same
        // sprites.
        Sprite[] pieces = Sprites("piece", DrillNum);
        // This one ruby prefab is handed to MenuM, QuestM and CheckM as RubyObj.
        GameObject gem = Prefab("Ruby", typeof(Rigidbody2D), typeof(AudioSource), typeof(RubyCtrl));
        GameObject key = Prefab("Key", typeof(Rigidbody2D), typeof(AudioSource), typeof(KeyCtrl));

        // Every DataM field set here comes before Fill, so Fill leaves them as they are.
        DataM data = Make<DataM>("_DataM");
        data.DrillNum = DrillNum;
        data.ItemNum = ItemNum;
        data.ItemRoyalNum = ItemRoyalNum;
        data.DrillSprite = Sprites("drill", DrillNum);
        data.DrillImage = Many<Image>("DataM.DrillImage", DrillNum);
        data.ItemSprite = Sprites("item", ItemNum);
        data.ItemImage = Many<Image>("DataM.ItemImage", ItemNum);
        data.ItemSpriteNoLine = Sprites("item no line", ItemNum);
        data.ItemRoyalSprite = Sprites("rare item", ItemRoyalNum);
        data.ItemRoyalImage = Many<Image>("DataM.ItemRoyalImage", ItemRoyalNum);
        data.PieceSprite = pieces;
        Fill(data);

        GM gm = Make<GM>("GM");
        gm.KeyRate = 5;
        gm.BoxRate = 8;
        gm.RoyalBoxRate = 20;
        gm.RoyalKeyObj = Prefab("RoyalKey", typeof(Rigidbody2D), typeof(AudioSource), typeof(RoyalKeyCtrl));
        gm.RoyalBoxObj = Prefab("RoyalBox", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(AudioSource), typeof(RoyalBoxCtrl));
        Fill(gm.RoyalBoxObj.GetComponent<RoyalBoxCtrl>());
        // The named panels and canvases are created by Fill and then start inactive.
        Fill(gm, "ItemCanvas", "GrowCanvas", "FirstDrillPanel", "RoyalCanvas", "warningImage");

        Make<ADM>("_AD");
        MenuM menu = Make<MenuM>("MenuM");
        menu.RubyObj = gem;
        Fill(menu, "MenuCanvas", "DrillPanel", "ItemPanel", "QuestPanel", "ShopPanel", "SettingPanel", "ItemSelectPanel",
            "ItemRoyalSelectPanel", "royalPanel", "CouponImage", "UpdateImage", "PlayImage", "PlayContentKR", "PlayContentEN");
        menu.MenuCanvas.transform.position = new Vector3(6.5f, 0f, 0f);
        QuestM quest = Make<QuestM>("QuestM");
        quest.RubyObj = gem;
        // Fill has to run before the loop below because it creates the quest buttons, and it gives
        // each Button an Image, which the loop turns gray.
        Fill(quest);
        // The count quests' buttons start off and gray until their goal is reached.
        foreach (Button b in new[] { quest.ItemGetNumButton, quest.BoxGetNumButton, quest.GiftGetNumButton, quest.ItemRoyalGetNumButton })
        {
            b.enabled = false;
            b.GetComponent<Image>().color = Color.gray;
        }
        Fill(Make<EventM>("EventM"), "EventPanel");
        CheckM check = Make<CheckM>("CheckM");
        check.RubyObj = gem;
        Fill(check, "CheckPanel");
        Fill(Make<LanguageM>("LanguageM"));

        BackgroundCtrl back = Make<BackgroundCtrl>("BackgroundCtrl");
        // There are three background layers, each a Renderer object; QuadBackCtrl is added to each
        // one afterwards.
        back.QuadBack = Enumerable.Range(0, 3).Select(i => Make<Renderer>("QuadBack " + i).gameObject).ToArray();
        foreach (GameObject layer in back.QuadBack)
        {
            layer.AddComponent<QuadBackCtrl>();
        }
        back.FirstBack = Make<SpriteRenderer>("FirstBack").gameObject;
        back.BGFirst = Sprites("background", 3);
        back.Hole = Enumerable.Range(0, 3).Select(i => new GameObject("Hole " + i)).ToArray();
        Fill(back);

        // With adds the AudioSource before BackBGM, so the script already finds one on its object.
        Fill(With<BackBGM>("BackBGM", typeof(AudioSource)));
        Make<SoundM>("SoundM");
        With<SoundClick>("SoundClick", typeof(AudioSource));
        With<SoundDig>("SoundDig", typeof(AudioSource));

        // The boxes and debris pieces that GM enables from its rings.
        gm.Box = Enumerable.Range(0, 5).Select(i =>
        {
            // There are five boxes, so GM.BoxMake can have at most five out at once; every box
            // shares the key prefab and has its own item object, which starts hidden.
            BoxCtrl box = With<BoxCtrl>("Box " + i, typeof(Image), typeof(Rigidbody2D), typeof(AudioSource));
            box.KeyObj = key;
            box.item = Make<SpriteRenderer>("Box " + i + " item").gameObject;
            box.item.SetActive(false);
            Fill(box);
            // Boxes start inactive because BoxMake looks for a box that is not activeSelf.
            box.gameObject.SetActive(false);
            return box.gameObject;
        }).ToArray();
        // These ten inactive pieces form the ring that GM.PieceMake cycles through.
        gm.Piece = Enumerable.Range(0, 10).Select(i =>
        {
            PieceCtrl piece = With<PieceCtrl>("Piece " + i, typeof(SpriteRenderer), typeof(Rigidbody2D));
            piece.piecesImage = pieces;
            piece.gameObject.SetActive(false);
            return piece.gameObject;
        }).ToArray();
    }

    static void Mini()
    {
        // LanguageMini first: MGM's Start writes labels in the language LanguageMini's Start reads.
        Fill(Make<LanguageMini>("LanguageMini"));
        // With adds the AudioSource to MGM's object before the MGM script.
        MGM mgm = With<MGM>("MGM", typeof(AudioSource));
        mgm.Drill = Make<SpriteRenderer>("Drill").gameObject;
        mgm.HiddenDrillSprite = Sprites("hidden drill", HiddenDrillNum);
        mgm.HiddenDrillImage = Many<Image>("MGM.HiddenDrillImage", HiddenDrillNum);
        mgm.HiddenPieceSprite = Sprites("hidden piece", HiddenDrillNum);
        mgm.DrillScrollImage = Many<Image>("MGM.DrillScrollImage", DrillNum);
        mgm.HiddenDrillScrollImage = Many<Image>("MGM.HiddenDrillScrollImage", HiddenDrillNum);
        mgm.NeedUpItemImage = Many<Image>("MGM.NeedUpItemImage", 8);
        mgm.EnemyHole = Many<Image>("MGM.EnemyHole", 2);
        mgm.Hole = Many<Image>("MGM.Hole", 2);
        mgm.HeadImage = Many<Image>("MGM.HeadImage", 3);
        mgm.Mini3Btn = Enumerable.Range(0, 3).Select(i => With<Button>("MGM.Mini3Btn " + i, typeof(Image), typeof(Outline))).ToArray();
        mgm.EnemyAniObj = Make<Animator>("EnemyAni").gameObject;
        mgm.EnemyObj = Make<Animator>("Enemy").gameObject;
        Make<GPGSM>("GPGSM");
        With<QuadBackCtrl>("QuadBack", typeof(Renderer));
        // Hidden makes n objects and deactivates each one, so these pools start off.
        mgm.HurdleItem = Hidden(6, i => With<MG1HurdleCtrl>("Hurdle " + i, typeof(SpriteRenderer), typeof(Collider)));
        mgm.MiniDrill1 = Make<Collider>("MiniDrill1").gameObject;
        mgm.MiniDrill1.tag = "MINI1";
        mgm.ItemEffect = Hidden(10, i => With<MG2Item>("MG2Item " + i, typeof(SpriteRenderer), typeof(Rigidbody2D)));
        mgm.Mypieces = Hidden(20, i => With<MiniMyPiece>("MyPiece " + i, typeof(SpriteRenderer)));
        mgm.Enemypieces = Hidden(20, i => With<MiniEnemyPiece>("EnemyPiece " + i, typeof(SpriteRenderer)));
        // Fields set above keep their values; only the fields still null are created, and the
        // names listed start hidden.
        Fill(mgm, "MainGamePanl", "GameOverPanel", "NewDrillPanel", "DrillScroll", "DrillScrollHidden", "MiniGame1", "MiniGame2",
            "MiniGame3", "Mini1GameOver", "Mini2GameOver", "Mini3GameOver", "warningImage", "UpWhiteImage", "UpWhiteText", "WhiteImage");
    }

    static void Basics()
    {
        // Two bare objects, at x -1 and x 1, stand in for the cubes; Basics gets no Fill.
        Basics basics = Make<Basics>("Basics");
        basics.cubeA = new GameObject("Cube A").transform;
        basics.cubeA.position = new Vector3(-1f, 0f, 0f);
        basics.cubeB = new GameObject("Cube B").transform;
        basics.cubeB.position = new Vector3(1f, 0f, 0f);
    }

    static void Sequences() => Fill(Make<Sequences>("Sequences"));

    // Helpers

    static T Make<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    /// <summary>An object with the given components first, then the script.</summary>
    static T With<T>(string name, params Type[] components) where T : Component => Add(new GameObject(name), components).AddComponent<T>();

    /// <summary>
    /// AddComponent is called through reflection because the component type is only known at run
    /// time here.
    /// </summary>
    static Component Add(GameObject go, Type t) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);

    static GameObject Prefab(string name, params Type[] components) => Add(GameObject.Prefab(name), components);

    /// <summary>
    /// Components are added in the given order, and the same object is returned so calls can be
    /// chained.
    /// </summary>
    static GameObject Add(GameObject go, Type[] components)
    {
        foreach (Type t in components)
        {
            Add(go, t);
        }
        return go;
    }

    /// <summary>
    /// Names are the prefix plus the index: Sprites("drill", 3) gives "drill 0", "drill 1" and
    /// "drill 2".
    /// </summary>
    static Sprite[] Sprites(string name, int n) => Enumerable.Range(0, n).Select(i => new Sprite { name = name + " " + i }).ToArray();

    /// <summary>
    /// Each component gets its own object, named after the prefix and its index.
    /// </summary>
    static T[] Many<T>(string name, int n) where T : Component => Enumerable.Range(0, n).Select(i => Make<T>(name + " " + i)).ToArray();

    /// <summary>
    /// The factory returns a component; its object is deactivated before it goes into the array.
    /// </summary>
    static GameObject[] Hidden(int n, Func<int, Component> make) => Enumerable.Range(0, n).Select(i =>
    {
        GameObject go = make(i).gameObject;
        go.SetActive(false);
        return go;
    }).ToArray();

    /// <summary>
    /// Gives every single field still empty an object of its type, named after the field; the
    /// named ones start hidden.
    /// </summary>
    static T Fill<T>(T script, params string[] hidden) where T : Component
    {
        // DeclaredOnly restricts this to the script's own public instance fields, so inherited
        // fields are skipped; ints, arrays and other kinds of field are never filled.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            Type t = f.FieldType;
            // The object name joins the type and field, for example "GM.ItemCanvas", and it
            // appears in Show's output.
            string name = script.GetType().Name + "." + f.Name;
            // A field that already has a value is left alone, which keeps values assigned before
            // Fill.
            if (f.GetValue(script) != null)
            {
            }
            else if (t == typeof(GameObject))
            {
                f.SetValue(script, new GameObject(name));
            }
            else if (t == typeof(Transform))
            {
                f.SetValue(script, new GameObject(name).transform);
            }
            else if (t == typeof(Sprite) || t == typeof(AudioClip))
            {
                // Sprites and clips are created blank through their parameterless constructor and
                // named only after the field.
                var asset = (UnityEngine.Object)Activator.CreateInstance(t);
                asset.name = f.Name;
                f.SetValue(script, asset);
            }
            else if (typeof(Component).IsAssignableFrom(t))
            {
                var go = new GameObject(name);
                // A Button gets an Image first, so code that reads or tints the button's Image
                // finds one.
                if (t == typeof(Button))
                {
                    go.AddComponent<Image>();
                }
                f.SetValue(script, Add(go, t));
            }
        }
        foreach (string field in hidden)
        {
            // Hidden names must be public fields holding a GameObject or a Component; a
            // component's own object is the one deactivated.
            object value = script.GetType().GetField(field).GetValue(script);
            (value as GameObject ?? ((Component)value).gameObject).SetActive(false);
        }
        return script;
    }
}
