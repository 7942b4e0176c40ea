// Helpers that the scene builders share: plain objects, components, and filling a component's
// unset object, transform and UI fields with new plain children.
using System;
using System.Reflection;
using UnityEngine;

public static class Build
{
    public static GameObject Obj(string name, Transform parent = null, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        if (tag != null)
        {
            go.tag = tag;
        }
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    // Each unset public field of type GameObject, Transform or an engine component gets a new child
    // named after the field; arrays, game scripts and fields already set are left alone.
    public static void Fill(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            bool engine = t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(GameObject).Assembly);
            if (!engine || (f.GetValue(c) as UnityEngine.Object) != null)
            {
                continue;
            }
            GameObject go = Obj(f.Name, c.transform);
            if (t == typeof(GameObject))
            {
                f.SetValue(c, go);
            }
            else if (t.IsInstanceOfType(go.transform))
            {
                f.SetValue(c, go.transform);
            }
            else
            {
                f.SetValue(c, go.AddComponent(t));
            }
        }
    }
}
