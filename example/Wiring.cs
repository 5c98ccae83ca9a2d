/*
 * Fills the public instance fields that a component declares itself and that are still null,
 * creating a value for each from its type. GameObject fields get a new GameObject named after the
 * field. Component fields get a new object holding that component, which is then filled the same
 * way. Texture and AudioClip fields get a named asset, and [Serializable] classes get a fresh
 * instance. Array fields get five elements named after the field with 1 to 5 appended. Fields
 * already set are left alone, so callers set what matters before the call and use the objects it
 * made only afterwards.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does what a scene's inspector does: fills a component's unset public fields with new named
/// objects, so that a scene only sets by hand what matters.
/// </summary>
public static class Wiring
{
    public static T Fill<T>(T component) where T : Component
    {
        // DeclaredOnly leaves inherited fields alone, and Instance skips static fields such as the
        // _manager singletons.
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            // Value-type fields box to a non-null value, so numbers, flags and vectors are never
            // replaced.
            if (field.GetValue(component) != null)
            {
                continue;
            }
            Type type = field.FieldType;
            if (type.IsArray)
            {
                Array items = Array.CreateInstance(type.GetElementType(), 5);
                // The loop stops after the first slot if that element couldn't be made, and the
                // array field is then left null.
                for (int i = 0; i < 5 && (i == 0 || items.GetValue(0) != null); i++)
                {
                    items.SetValue(Make(type.GetElementType(), field.Name + (i + 1)), i);
                }
                field.SetValue(component, items.GetValue(0) == null ? null : items);
            }
            else
            {
                field.SetValue(component, Make(type, field.Name));
            }
        }
        return component;
    }

    static object Make(Type type, string name)
    {
        if (type == typeof(GameObject))
        {
            return new GameObject(name);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            // The new component is filled in turn, so its own fields are made as well.
            return Fill(new GameObject(name).AddComponent(type));
        }
        if (type == typeof(Texture) || type == typeof(AudioClip))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        if (type.IsDefined(typeof(SerializableAttribute), false))
        {
            return Activator.CreateInstance(type);
        }
        // Other types are left null.
        return null;
    }
}
