/*
 * Parses one text line into a verb and the rest, then drives the engine host by pressing and
 * moving a simulated mouse, sending a message to an object found by name, stepping frames for a
 * time, or printing the active objects. Every frame advances by a fixed 1/60 second through
 * EngineHost.RunFrame, so waiting turns seconds into a frame count. Mouse actions set the position
 * and button state before a frame and release before the next, so scripts reading input in Update
 * see a press and then a release.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The user's input: click NAME, drag DX DY, send METHOD OBJECT NAME, wait SECONDS, show.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        // Splitting into at most two pieces keeps everything after the first space together, so
        // names with spaces stay whole; a blank line leaves words[0] empty and falls into the
        // empty case.
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                Click(rest);
                break;
            case "drag":
                string[] d = rest.Split(' ');
                Drag(Number(d[0]), Number(d[1]));
                break;
            case "send":
                // The method comes first and the object name takes the remainder, which may
                // contain spaces.
                string[] parts = rest.Split(new[] { ' ' }, 2);
                GameObject target = GameObject.Find(parts[1]);
                if (target == null)
                {
                    Console.WriteLine("no active object named " + parts[1]);
                }
                else
                {
                    target.SendMessage(parts[0]);
                }
                break;
            case "wait":
                Wait(Number(rest));
                break;
            case "show":
                Show();
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static float Number(string text)
    {
        // The invariant culture makes "0.5" parse the same whatever the machine's locale.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    public static void Frame()
    {
        EngineHost.RunFrame(1f / 60);
    }

    public static void Wait(float seconds)
    {
        // Seconds become whole frames at 60 per second, so "wait 0.5" runs 30 frames.
        for (int i = 0; i < Math.Round(seconds * 60); i++)
        {
            Frame();
        }
    }

    /// <summary>
    /// Mouse down over the centre of the named GUI element that stands on screen, one frame,
    /// release, one frame.
    /// </summary>
    static void Click(string name)
    {
        Rect screen = new Rect(0, 0, Screen.width, Screen.height);
        foreach (GameObject go in EngineHost.Objects)
        {
            GUITexture button = go.GetComponent<GUITexture>();
            // Only an enabled GUITexture on an active object with the exact name qualifies; the
            // first one whose centre is on screen gets the click.
            if (go.name != name || button == null || !button.enabled || !go.activeInHierarchy)
            {
                continue;
            }
            Vector3 p = go.transform.position;
            // The position's x and y are screen fractions, scaled to pixels and shifted to the
            // middle of the inset. With an 800 by 600 screen, x 0.5 and inset (-40, -20, 80, 40):
            // 400 - 40 + 40 = 400 across and 300 - 20 + 20 = 300 up.
            Vector3 centre = new Vector3(p.x * Screen.width + button.pixelInset.x + button.pixelInset.width / 2,
                p.y * Screen.height + button.pixelInset.y + button.pixelInset.height / 2, 0);
            // An element slid off screen is skipped, and the search goes on to any other element
            // of the same name.
            if (screen.Contains(centre))
            {
                // The button is held for one frame so GetMouseButtonDown fires, then released for
                // one more.
                EngineHost.SetMouse(centre, true);
                Frame();
                EngineHost.SetMouse(centre, false);
                Frame();
                return;
            }
        }
        Console.WriteLine("no GUI element named " + name + " on screen");
    }

    static void Drag(float dx, float dy)
    {
        // Drags always start from the screen centre.
        Vector3 start = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        EngineHost.SetMouse(start, true);
        Frame();
        // Five equal steps while held: dx 100 moves the mouse 20, 40, 60, 80 and 100 pixels before
        // the release at the end point.
        for (int i = 1; i <= 5; i++)
        {
            EngineHost.SetMouse(start + new Vector3(dx, dy, 0) * (i / 5f), true);
            Frame();
        }
        EngineHost.SetMouse(start + new Vector3(dx, dy, 0), false);
        Frame();
    }

    static void Show()
    {
        Console.WriteLine("scene " + EngineHost.CurrentScene);
        foreach (GameObject go in EngineHost.Objects)
        {
            if (!go.activeInHierarchy)
            {
                continue;
            }
            // One line per active object: its name and position, then text, texture or camera
            // details for whichever of those components it has.
            string line = go.name + " " + go.transform.position;
            GUIText label = go.GetComponent<GUIText>();
            GUITexture picture = go.GetComponent<GUITexture>();
            Camera camera = go.GetComponent<Camera>();
            if (label != null)
            {
                line += " text \"" + label.text + "\" " + label.color;
            }
            if (picture != null)
            {
                line += " texture " + (picture.texture == null ? "none" : picture.texture.name) + (picture.enabled ? " enabled" : " disabled");
            }
            if (camera != null)
            {
                line += " background " + camera.backgroundColor;
            }
            Console.WriteLine(line);
        }
    }
}
