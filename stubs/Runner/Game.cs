// Stand-in for the Unity player: builds each scene's placeholder objects, runs frames, feeds taps and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using DalteRex;
using UnityEngine;

namespace Runner
{
    public class Game
    {
        static readonly Assembly game = typeof(App).Assembly;

        // Scene singletons the code finds by type or through a static Instance set in Awake.
        static readonly string[] sceneObjects = { "SoundManager", "EffectManager", "FishLightManager", "CameraFor3DManager", "LoadingManager", "TutorialManager" };
        static readonly string[] fishingObjects = { "FishingUIController", "FishingStater", "InputManager", "CastController", "ReelController", "RodController", "LineController", "FloatController", "BaitLureController", "FishingDataManager", "FishingProcessManager", "FishingProcessController", "FishingModuleManager", "FishingStateManager", "LineAnimationManager", "RodAnimationManager", "FloatAnimationManager", "FishAnimationManager", "BaitLureAnimationManager", "SplashAnimationManager", "PlaceManager", "ShakeCamera", "ShakeRod" };
        // Panels that live across scenes, under DontDestroyUIRefs.
        static readonly string[] persistentPanels = { App.LOADING_URI };
        // Panels under a UI root of their own, and objects of the panels' prefabs that the code finds by tag.
        static readonly Dictionary<string, string> ownRoots = new Dictionary<string, string> { { App.SHOP_DETAIL_URI, "UIRoot2D_Shop" }, { App.TACKLE_DETAIL_URI, "UIRoot2D_Tackle" } };
        static readonly Dictionary<string, string> tagged = new Dictionary<string, string>
        {
            { App.FISHING_SPOT_URI + "/ListView/UIWrap/0/SpotPicture", App.TAG_TUT_FishingSpot_SpotPicture },
            { App.FISHING_URI + "/CastButton", App.TAG_TUT_Fishing_CastButton },
        };
        // and objects that sit inside another one the code hides; "*" is each row of a list
        static readonly string[] nested =
        {
            App.TUTORIAL_URI + "/ContentBox/ContentText", App.TUTORIAL_URI + "/ContentBox/Btn_Continue",
            App.BUY_ENERGY_URI + "/HaveDouble/Btn_PayBucks_Double_HaveDouble/PayBucksText_Double_HaveDouble",
            App.BUY_ENERGY_URI + "/HaveDouble/Btn_PayBucks_HaveDouble/PayBucksText_HaveDouble",
            App.BUY_ENERGY_URI + "/NoDouble/Btn_PayBucks_NoDouble/PayBucksText_NoDouble",
            App.FISHING_SPOT_URI + "/DailyBonus/DailyBonusText", App.FISHING_SPOT_URI + "/LimitedTimeOffer/LimitedTimeText",
            App.FISHING_URI + "/CastGrade/CastGreat", App.FISHING_URI + "/CastGrade/CastGood", App.FISHING_URI + "/CastGrade/CastText",
            App.FISHING_URI + "/FishProgressBg/StrengthDark", App.FISHING_URI + "/FishProgressBg/StrengthProgress",
            App.FISHING_URI + "/LineProgressBg/TensionDark", App.FISHING_URI + "/LineProgressBg/TensionProgress",
            // prices inside the buttons that ViewHelper.SelectCurrencyButton shows one of
            App.TACKLE_INFORMATION_URI + "/Btn_PayCoins/PayCoinsText", App.TACKLE_INFORMATION_URI + "/Btn_PayBucks/PayBucksText",
            App.TACKLE_SELL_URI + "/ShowCoins/ShowCoinsText", App.TACKLE_SELL_URI + "/ShowBucks/ShowBucksText",
            App.SHOP_PACKAGE_DETAIL_URI + "/Btn_BigPayCoins/PayCoinsText", App.SHOP_PACKAGE_DETAIL_URI + "/Btn_BigPayBucks/PayBucksText",
            App.SHOP_PACKAGE_DETAIL_URI + "/ListView/UIWrap/*/ShowCoins/ShowCoinsText", App.SHOP_PACKAGE_DETAIL_URI + "/ListView/UIWrap/*/ShowBucks/ShowBucksText",
            App.SHOP_DETAIL_OF_PACKAGE_URI + "/ListView/UIWrap/*/ShowCoins/ShowCoinsText", App.SHOP_DETAIL_OF_PACKAGE_URI + "/ListView/UIWrap/*/ShowBucks/ShowBucksText",
            App.SHOP_DETAIL_OF_SPECIAL_URI + "/ListView/UIWrap/*/Btn_PayCoins/PayCoinsText", App.SHOP_DETAIL_OF_SPECIAL_URI + "/ListView/UIWrap/*/Btn_PayBucks/PayBucksText",
            App.SHOP_DETAIL_URI + "/ListView/UIWrap/*/Btn_PayCoins/PayCoinsText", App.SHOP_DETAIL_URI + "/ListView/UIWrap/*/Btn_PayBucks/PayBucksText",
        };

        public bool Quit { get; private set; }

        /// <summary>Starts the game as the player does: the main scene with its objects, then frames until the first screen is up.</summary>
        public static Game Boot(string savesDir)
        {
            PlayerLoop.Reset();
            ResetStatics();
            PlayerPrefs.Folder = savesDir;
            // what prefabs hold that nothing looks up: the buy bar's script, the shop and tackle buttons' tags
            ((GameObject)Resources.Load(App.Buy_Path)).AddComponent<BuyManager>();
            var shopAndTackle = ((GameObject)Resources.Load(App.ShopAndTackle_Path)).transform;
            shopAndTackle.Find("Btn_Shop").gameObject.tag = App.TAG_UI_SHOP;
            shopAndTackle.Find("Btn_Tackle").gameObject.tag = App.TAG_UI_TACKLE;
            // the water prefabs, one a water type, with the tile their material goes on
            foreach (WaterType t in Enum.GetValues(typeof(WaterType)))
            {
                var water = (GameObject)Resources.Load(WaterManager.Path_Prefix + t);
                water.GetComponent<WaterBase>().waterType = t;
                water.transform.Find("Tile").GetComponent<MeshRenderer>();
            }
            PlayerLoop.BuildScene = BuildScene;
            Application.LoadLevel("Main");
            // the screens are known once App has woken, after the first scene's objects
            BuildPanels();
            // the first scene's own start; later scenes get theirs from the intent that loads them
            new GameObject("_SceneInit").AddComponent<SceneInit>();
            var g = new Game();
            g.Settle();
            return g;
        }

        // A new process starts with fresh statics; the singletons, the loops' flags and the tutorial's step are reset to stand in for that.
        static void ResetStatics()
        {
            SetStatic(typeof(DMixr), "instance", null);
            SetStatic(typeof(UIDispatcher), "instance", null);
            SetStatic(typeof(GameObjectPool), "instance", null);
            SetStatic(typeof(BuyGoStore), "instance", null);
            SetStatic(typeof(EnergyIncrement), "looping", false);
            SetStatic(typeof(AchievementTimer), "looping", false);
            SetStatic(typeof(LimitedTimeOffer), "looping", false);
            SetStatic(typeof(UpdateFromJson), "UpdateFromJsonIsOk", false);
            TutorialUIHolder.Tutorial_State = TutorialState.Main;
        }

        static void SetStatic(Type t, string field, object value)
        {
            t.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }

        /// <summary>Builds the placeholder objects of a scene; PlayerLoop calls it on every level load.</summary>
        public static void BuildScene(string scene)
        {
            var cameras = new GameObject("UICameraHolder");
            for (int i = 1; i <= 5; i++)
            {
                var ui = Placeholder("UICamera" + i, cameras);
                ui.AddComponent<Camera>();
                ui.AddComponent<UICamera>();
                ui.AddComponent<TweenPositionForCamera>().enabled = false;
                ui.AddComponent<TweenScaleForCamera>().enabled = false;
                var c3d = Placeholder("CameraFor3D" + i, cameras);
                c3d.AddComponent<Camera>();
                c3d.AddComponent<UIViewport>();
            }
            Placeholder("UICameraAnimation", cameras);
            Placeholder("UICameraEffect", cameras);
            cameras.AddComponent<UICameraHolderManager>();

            var root = Placeholder("UIRoot2D", null);
            root.tag = App.TAG_UI_Parent;

            foreach (var name in sceneObjects) AddObject(name);
            if (scene == "Fishing")
            {
                foreach (var name in fishingObjects) AddObject(name);
                // the rig's 3D objects; the scene starts it at IDLE, as nothing in the game asks for it
                RodAnimationManager.Instance.rodGo = Placeholder("Rod", null);
                BaitLureAnimationManager.Instance.baitLureGo = Placeholder("BaitLure", null);
                FloatAnimationManager.Instance.floatGo = Placeholder("Float", null);
                FishAnimationManager.Instance.fishGo = Placeholder("Fish", null);
                LineAnimationManager.Instance.lineNodes = Placeholder("Line", null).AddComponent<LineNodesData>();
                FishingProcessManager.Instance.ChangeToIdle();
            }

            if (!GameObject.Find("UnityHandler")) UnityEngine.Object.DontDestroyOnLoad(AddObject("UnityHandler"));
            if (!GameObject.Find("App")) AddObject("App");
            else BuildPanels();
        }

        /// <summary>One placeholder panel per registered screen, named by its uri, in UIRefs (or DontDestroyUIRefs for those kept across scenes).</summary>
        static void BuildPanels()
        {
            var uris = RegisteredUris();
            var root = GameObject.Find("UIRoot2D");
            var refs = new GameObject("UIRefs");
            refs.AddComponent<UIRefs>().Refs = uris.Where(u => !persistentPanels.Contains(u)).Select(u => Panel(u, ownRoots.ContainsKey(u) ? Root(ownRoots[u]) : root)).ToArray();
            refs.AddComponent<GameObjectHideInLobby>().Refs = new GameObject[0];
            if (!GameObject.Find("DontDestroyUIRefs"))
            {
                var keep = new GameObject("DontDestroyUIRefs");
                UnityEngine.Object.DontDestroyOnLoad(keep);
                keep.AddComponent<UIRefs>().Refs = uris.Where(u => persistentPanels.Contains(u)).Select(u => Panel(u, keep)).ToArray();
            }
            foreach (var t in tagged)
            {
                var child = PanelChild(refs, t.Key);
                if (child) child.gameObject.tag = t.Value;
            }
            foreach (var n in nested)
                for (int i = 0; i < (n.Contains("/*/") ? WrapItems : 1); i++) PanelChild(refs, n.Replace("*", i.ToString()));
        }

        /// <summary>The child at "panel/path" of this scene's panels, made as the panel's prefab holds it.</summary>
        static Transform PanelChild(GameObject refs, string path)
        {
            var parts = path.Split(new[] { '/' }, 2);
            var panel = refs.GetComponent<UIRefs>().Refs.FirstOrDefault(g => g.name == parts[0]);
            return panel ? panel.transform.Find(parts[1]) : null;
        }

        static GameObject Root(string name)
        {
            var go = GameObject.Find(name);
            return go ? go : Placeholder(name, null);
        }

        static GameObject Placeholder(string name, GameObject parent)
        {
            var go = new GameObject(name);
            go.isPlaceholder = true;
            if (parent) go.transform.parent = parent.transform;
            return go;
        }

        static GameObject Panel(string uri, GameObject parent)
        {
            // saved inactive, so its scripts start when it is first shown
            var go = Placeholder(uri, parent);
            go.SetActive(false);
            go.AddComponent<UIPanel>();
            go.AddComponent<UIPanelPlay>();
            // a list's items are in its prefab: a few blank ones under each bound wrap, in the screen's ListView, which scrolls
            var holder = UIDispatcher.Instance.GetUIHolder(uri).GetType();
            var fields = holder.GetFields().Where(f => f.IsDefined(typeof(Binding), true)).ToList();
            bool listView = fields.Any(f => BoundName(f) == "ListView");
            foreach (var f in fields.Where(f => f.FieldType == typeof(UIWrapContent)))
            {
                var wrap = go.transform.Find((listView ? "ListView/" : "") + BoundName(f)).gameObject;
                wrap.AddComponent<UIWrapContent>();
                wrap.transform.parent.GetComponent<UIScrollView>();
                for (int i = 0; i < WrapItems; i++) Placeholder(i.ToString(), wrap);
            }
            return go;
        }

        const int WrapItems = 5;

        static string BoundName(FieldInfo f)
        {
            var b = (Binding)Attribute.GetCustomAttribute(f, typeof(Binding));
            return string.IsNullOrEmpty(b.Name) ? f.Name : b.Name;
        }

        static GameObject AddObject(string type)
        {
            var t = game.GetType(type, true);
            var go = Placeholder(type, null);
            if (type == "EffectManager") go.AddComponent<TweenTransitionForCamera>();
            if (type == "SoundManager")
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(AudioSource)))
                    Placeholder(f.Name, go).AddComponent<AudioSource>().clip = new AudioClip { name = f.Name };   // blank sound
            go.AddComponent(t);
            return go;
        }

        static List<string> RegisteredUris()
        {
            var f = typeof(UIDispatcher).GetField("uiHolders", BindingFlags.Instance | BindingFlags.NonPublic);
            return ((IDictionary<string, BaseUIHolder>)f.GetValue(UIDispatcher.Instance)).Keys.ToList();
        }

        static List<string> OpenScreens()
        {
            var f = typeof(UIDispatcher).GetField("stack", BindingFlags.Instance | BindingFlags.NonPublic);
            return ((Stack<string>)f.GetValue(UIDispatcher.Instance)).ToList();
        }

        /// <summary>Runs frames until the screens stop changing and no level is loading (at most ten seconds).</summary>
        public void Settle()
        {
            int idle = 0;
            for (int i = 0; i < 300 && idle < 10; i++)
            {
                PlayerLoop.Frame();
                bool busy = UIDispatcher.Instance.IsBeingProcessed || UIDispatcher.Instance.CurrentUri == App.LOADING_URI;
                idle = busy ? 0 : idle + 1;
            }
        }

        /// <summary>Runs one command line and returns what it prints.</summary>
        public string Command(string line)
        {
            var parts = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return "";
            try
            {
                switch (parts[0])
                {
                    case "tap": return Send(parts, "OnClick", null, true);
                    case "press": return Send(parts, "OnPress", true, false);
                    case "release": return Send(parts, "OnPress", false, false);
                    case "drag":
                        if (parts.Length != 4) return "usage: drag PATH DX DY";
                        return Send(parts, "OnDrag", new Vector2(Num(parts[2]), Num(parts[3])), false);
                    case "wait":
                        if (parts.Length != 2) return "usage: wait SECONDS";
                        PlayerLoop.Seconds(Num(parts[1]));
                        return "";
                    case "screen": return Screen();
                    case "quit":
                        Quit = true;
                        PlayerPrefs.Save();
                        return "";
                    default: return "unknown command: " + parts[0];
                }
            }
            catch (FormatException)
            {
                return "not a number in: " + line;
            }
        }

        static float Num(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        string Send(string[] parts, string message, object arg, bool settle)
        {
            if (parts.Length < 2) return "usage: " + parts[0] + " PATH";
            var go = Find(parts[1]);
            if (go == null) return "no active object at " + parts[1];
            // a screen takes touches through its camera's UICamera, which the game turns off while it changes screens or masks it
            string uri = parts[1].Split('/')[0];
            var camera = UIDispatcher.Instance.GetUIHolder(uri).uiCamera;
            if (camera == null || !camera.Item2.GetComponent<UICamera>().enabled) return uri + " takes no input now";
            go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            // a row's drag scrolls its list, as the UIDragScrollView on a prefab's rows does
            var list = message == "OnDrag" ? ListOf(go.transform.parent) : null;
            if (list) list.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
            if (settle) Settle();
            else PlayerLoop.Frame();
            return "";
        }

        // The nearest list at or above t, found without creating one on a placeholder.
        static GameObject ListOf(Transform t)
        {
            for (; t != null; t = t.parent)
                if (t.GetComponentsInChildren<UIScrollView>(true).Any(s => s.transform == t)) return t.gameObject;
            return null;
        }

        /// <summary>An active object named by its panel and the path below it, e.g. BuyCoins/1d99.</summary>
        public static GameObject Find(string path)
        {
            var parts = path.Split(new[] { '/' }, 2);
            if (!RegisteredUris().Contains(parts[0])) return null;
            var panel = UIDispatcher.Instance.GetUIHolder(parts[0]).gameObject;
            if (!panel) return null;
            var t = parts.Length == 1 ? panel.transform : panel.transform.FindExisting(parts[1]);
            return t && t.gameObject.activeInHierarchy ? t.gameObject : null;
        }

        /// <summary>The scene, the open screens (top first) and, on each, every active label, sprite, fill and button, and the bare objects shown.</summary>
        public string Screen()
        {
            var sb = new StringBuilder();
            sb.Append("scene: ").Append(Application.loadedLevelName).Append('\n');
            var open = OpenScreens();
            sb.Append("screens: ").Append(string.Join(" > ", open)).Append('\n');
            foreach (var uri in open)
            {
                var go = UIDispatcher.Instance.GetUIHolder(uri).gameObject;
                if (go && go.activeSelf) Describe(go.transform, uri, sb);
            }
            return sb.ToString().TrimEnd('\n');
        }

        // Non-creating lookups: a placeholder would make a blank component for GetComponent.
        static void Describe(Transform panel, string uri, StringBuilder sb)
        {
            var seen = new List<GameObject>();
            var all = panel.GetComponentsInChildren<Component>();
            foreach (var c in all)
                if (!seen.Contains(c.gameObject)) seen.Add(c.gameObject);
            foreach (var go in seen)
            {
                var items = new List<string>();
                var own = all.Where(c => c.gameObject == go).ToList();
                // a widget faded out shows nothing
                if (own.Any(c => c is UIWidget && ((UIWidget)c).alpha == 0)) continue;
                foreach (var c in own)
                {
                    var label = c as UILabel;
                    var sprite = c as UISprite;
                    var button = c as UIEventListener;
                    if (label && !string.IsNullOrEmpty(label.text)) items.Add("\"" + label.text + "\"");
                    if (sprite && !string.IsNullOrEmpty(sprite.spriteName)) items.Add("[" + sprite.spriteName + "]");
                    if (sprite && sprite.type == UIBasicSprite.Type.Filled) items.Add("fill " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                    if (button && (button.onClick != null || button.onPress != null)) items.Add("(button)");
                }
                // an object that shows nothing readable, is no empty label and holds nothing shown is named alone: a banner, a flag
                bool bare = items.Count == 0 && !own.Any(c => c is UILabel) && !go.transform.Cast<Transform>().Any(c => c.gameObject.activeSelf);
                if (items.Count > 0 || bare) sb.Append("  ").Append(PathOf(go.transform, panel, uri)).Append(items.Count > 0 ? " " : "").Append(string.Join(" ", items)).Append('\n');
            }
        }

        static string PathOf(Transform t, Transform panel, string uri)
        {
            return t == panel ? uri : PathOf(t.parent, panel, uri) + "/" + t.name;
        }
    }
}
