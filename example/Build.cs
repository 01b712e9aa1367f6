// Helpers that lay out a scene as the editor would: objects under their parents, NGUI widgets,
// uGUI elements, blank art, and the scripts' public fields wired to the objects of their names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Build
{
    public const float Off = 3000;

    public static GameObject Obj(string name, GameObject parent, float x, float y, float z, params Type[] types)
    {
        var go = new GameObject(name, types);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>An NGUI widget (a blank texture) carrying the given scripts.</summary>
    public static GameObject Widget(string name, GameObject parent, float x, float y, params Type[] scripts)
    {
        return Obj(name, parent, x, y, 0, new[] { typeof(UITexture) }.Concat(scripts).ToArray());
    }

    public static GameObject Label(string name, GameObject parent, float x, float y, string text = "")
    {
        GameObject go = Obj(name, parent, x, y, 0, typeof(UILabel));
        go.GetComponent<UILabel>().text = text;
        return go;
    }

    /// <summary>
    /// The sound, gravity and handling rows, each with its on and off buttons at one spot; each
    /// button's script holds the other button of its pair.
    /// </summary>
    public static void Toggles(GameObject root, string prefix, Type[] on, Type[] off)
    {
        string[] rows = { "sound", "gravity", "handling" };
        for (int i = 0; i < 3; i++)
        {
            Widget(prefix + rows[i], root, Off - 100, 150 - 120 * i);
            GameObject onButton = Widget(prefix + rows[i] + "onbtn", root, Off + 100, 150 - 120 * i, on[i]);
            GameObject offButton = Widget(prefix + rows[i] + "offbtn", root, Off + 100, 150 - 120 * i, off[i]);
            Pair(onButton, offButton);
            Pair(offButton, onButton);
        }
    }

    static void Pair(GameObject button, GameObject other)
    {
        foreach (MonoBehaviour script in button.GetComponents<MonoBehaviour>())
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.FieldType == typeof(GameObject)))
                field.SetValue(script, other);
    }

    /// <summary>A uGUI element: a RectTransform with the given components.</summary>
    public static GameObject Ui(string name, GameObject parent, float x, float y, params Type[] types)
    {
        return Obj(name, parent, x, y, 0, new[] { typeof(RectTransform) }.Concat(types).ToArray());
    }

    public static GameObject Text(string name, GameObject parent, float x, float y, string text = "")
    {
        GameObject go = Ui(name, parent, x, y, typeof(Text));
        go.GetComponent<Text>().text = text;
        return go;
    }

    public static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    public static T[] Art<T>(string prefix, int count, Func<string, T> make)
    {
        return Enumerable.Range(0, count).Select(i => make(prefix + i)).ToArray();
    }
    public static Texture[] Textures(string prefix, int count) { return Art(prefix, count, n => new Texture(n)); }
    public static Material[] Materials(string prefix, int count) { return Art(prefix, count, n => new Material(n)); }
    public static AudioClip[] Clips(string prefix, int count) { return Art(prefix, count, n => new AudioClip(n)); }

    public static Material Colored(string name, float r, float g, float b)
    {
        return new Material(name) { color = new Color(r, g, b) };
    }

    public static T Renderer<T>(GameObject go, params Material[] materials) where T : Renderer
    {
        T renderer = go.AddComponent<T>();
        renderer.materials = materials;
        return renderer;
    }

    public static GameObject Named(string name)
    {
        return Engine.Objects().FirstOrDefault(o => o.name == name)
            ?? Engine.Objects().FirstOrDefault(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase));
    }

    public static T Get<T>(string name) { return Named(name).GetComponent<T>(); }

    public static T[] All<T>(string prefix, int count) { return Art(prefix, count, Get<T>); }

    /// <summary>
    /// Wires every script's empty public field of an object or component type to the object that
    /// bears the field's name, as the scene's saved references would.
    /// </summary>
    public static void Wire()
    {
        foreach (MonoBehaviour script in Engine.Objects().SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            if (script.GetType().Assembly != typeof(Global_Script).Assembly) continue;
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType)) continue;
                GameObject target = Named(field.Name);
                if (target == null) continue;
                if (field.FieldType == typeof(GameObject)) field.SetValue(script, target);
                else field.SetValue(script, target.GetComponents<Component>().FirstOrDefault(field.FieldType.IsInstanceOfType));
            }
        }
    }
}
