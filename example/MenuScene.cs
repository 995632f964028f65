// The menu scene, built as Unity would load it: the scene file is not in this code, so this makes a
// GameObject a menu with its behaviour under one BitStage and sets the serialized fields as the inspector
// would (a control named after each control field; placeholders for textures). Awake and Start follow
// in the first frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using Bitverse.Unity.Gui;
using UnityEngine;

public static class MenuScene
{
    public static BitStage stage;

    // the model that each BitModelViewer shows
    public static readonly Dictionary<BitControl, ModelPlayer> models = new Dictionary<BitControl, ModelPlayer>();

    public static void Build()
    {
        stage = new BitStage { Name = "stage" };
        models.Clear();

        Menu menu = Add<Menu>(stage);
        TitleBar(menu.title_text);
        Nav nav = Add<Nav>(stage);
        TitleBar(nav.title_text);
        Add<Menu_Ana>(stage);
        Add<Menu_YeniOrg>(stage);
        Add<Menu_TakimSec>(stage);
        Add<Menu_YukleOrg>(stage);
        // Menu_Lig closes these two when it wakes up, so they wake up first; their panels are inside its panel.
        Menu_PuanDurumu puanDurumu = Add<Menu_PuanDurumu>(stage);
        Menu_Taktik taktik = Add<Menu_Taktik>(stage);
        TacticsEditor editor = Add<TacticsEditor>(taktik.control);
        editor.area.Location = new Point(40, 80);
        editor.area.Size = new Size(300, 400);
        Add<Menu_Oyuncular>(taktik.control);
        Menu_Lig lig = Add<Menu_Lig>(stage);
        lig.gameObject.AddComponent<AudioSource>().Play();
        puanDurumu.control.Parent = lig.control;
        taktik.control.Parent = lig.control;
        Add<Menu_HaftaMaclar>(stage);
        Add<Menu_HaftaSonuc>(stage);
        Menu_MacBaslat macBaslat = Add<Menu_MacBaslat>(stage);
        models[macBaslat.model1] = macBaslat.player1;
        models[macBaslat.model2] = macBaslat.player2;
        Add<Menu_SezonSonu>(stage);
        Add<Menu_HizliMac>(stage);
        Add<Menu_Ayarlar>(stage);
    }

    static void TitleBar(BitControl title)
    {
        BitControl bar = new BitGroup { Name = "title_bar", Parent = title.Parent };
        title.Parent = bar;
    }

    // A behaviour on a GameObject of its own; a menu gets a panel in parent, and its fields' controls go in it.
    static T Add<T>(BitControl parent) where T : MonoBehaviour, new()
    {
        T behaviour = new GameObject(typeof(T).Name).AddComponent<T>();
        BaseGUIMenu menu = behaviour as BaseGUIMenu;
        if (menu != null)
        {
            menu.control = new BitGroup { Name = typeof(T).Name, Parent = parent };
            parent = menu.control;
        }
        SetFields(behaviour, parent);
        return behaviour;
    }

    static void SetFields(object behaviour, BitControl parent)
    {
        foreach (FieldInfo f in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // of BaseGUIMenu's own fields the scene sets only Menu's window and background
            bool shared = f.DeclaringType == typeof(BaseGUIMenu) && !(behaviour is Menu);
            if (f.Name != "control" && !shared && !f.IsDefined(typeof(HideInInspector)))
            {
                object value = Inspect(f.FieldType, f.Name, parent);
                if (value != null) f.SetValue(behaviour, value);
            }
        }
    }

    static object Inspect(Type type, string name, BitControl parent)
    {
        if (typeof(BitControl).IsAssignableFrom(type))
        {
            return Control(type, name, parent);
        }
        if (type == typeof(GridController))
        {
            return new GridController { control = Control(typeof(BitGroup), name, parent) };
        }
        if (type == typeof(List<BitControl>))
        {
            return new List<BitControl> { Control(typeof(BitGroup), name + 1, parent), Control(typeof(BitGroup), name + 2, parent), Control(typeof(BitGroup), name + 3, parent) };
        }
        if (typeof(Texture).IsAssignableFrom(type))
        {
            return new Texture2D { name = name };
        }
        if (type == typeof(Texture[]))
        {
            Texture[] textures = new Texture[6];
            for (int i = 0; i < textures.Length; i++)
            {
                textures[i] = new Texture2D { name = name + (i + 1) };
            }
            return textures;
        }
        if (type == typeof(ModelPlayer))
        {
            return Model(name);
        }
        return null;
    }

    static BitControl Control(Type type, string name, BitControl parent)
    {
        BitControl c = (BitControl)Activator.CreateInstance(type);
        c.Name = name;
        c.Parent = parent;
        return c;
    }

    // A player model: a head bone, two feet with a shoe each, an Animation, and a body whose materials
    // are skin, hand, uniform and socks.
    static ModelPlayer Model(string name)
    {
        ModelPlayer model = new GameObject(name).AddComponent<ModelPlayer>();
        SetFields(model, null);
        model.mAnimation = model.gameObject.AddComponent<Animation>();
        model.headBone = Part("headBone", model.transform, new string[0]);
        model.footL = Part("footL", model.transform, new string[] { "shoe" });
        model.footR = Part("footR", model.transform, new string[] { "shoe" });
        Part("body", model.transform, new string[] { "skin", "hand", "uniform", "socks" });
        return model;
    }

    static Transform Part(string name, Transform parent, string[] materials)
    {
        GameObject part = new GameObject(name);
        part.transform.parent = parent;
        if (materials.Length > 0)
        {
            part.AddComponent<Renderer>().materials = Array.ConvertAll(materials, m => new Material { name = m });
        }
        return part.transform;
    }
}
