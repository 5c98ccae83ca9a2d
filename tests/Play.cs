using System;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene of the example host from a clean saved game and clean statics, plays the host's
/// commands, and keeps what the game printed.
/// </summary>
public static class Play
{
    static StringWriter output;

    static Play()
    {
        Scenes.Register();
    }

    /// <summary>
    /// saved: PlayerPrefs as "Key=Value".
    /// </summary>
    public static void Start(string scene, params string[] saved)
    {
        PlayerPrefs.DeleteAll();
        foreach (string pair in saved)
        {
            string[] kv = pair.Split('=');
            PlayerPrefs.SetString(kv[0], kv[1]);
        }
        // Clears StaticVariables and runs its initializers again, so they read the saved game afresh.
        foreach (FieldInfo field in typeof(StaticVariables).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        unsafe
        {
            ((delegate*<void>)typeof(StaticVariables).TypeInitializer.MethodHandle.GetFunctionPointer())();
        }
        StaticVariables.garagePopupShowing = false;
        SwipeScript.canControl = false;
        Time.timeScale = 1;
        output = new StringWriter();
        Console.SetOut(output);
        EngineHost.LoadScene(scene);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    public static string Printed
    {
        get { return output.ToString(); }
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<GUIText>().text;
    }

    public static Vector3 At(string name)
    {
        return Find(name).transform.position;
    }
}
