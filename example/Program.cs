// The engine's part: builds a scene, plays the frames typed on standard input, one line a frame,
// and prints what each frame shows.
//   dotnet run --project example -- SCENE [Android]
// A token x,y,dx,dy is a finger down, click:x,y a tap on the GUI, any other word a message sent to
// the scene's objects as a button sends it.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// args[0] names the scene. An "Android" anywhere in args picks the Android platform, and otherwise
// the iPhone one.
Scenes.Load(args[0], args.Contains("Android") ? RuntimePlatform.Android : RuntimePlatform.IPhonePlayer);
// ReadLine gives null at the end of input, which ends the run. Each line is one frame and prints
// one line.
for (string line; (line = Console.ReadLine()) != null;)
    Console.WriteLine(Scenes.Play(line));

/// <summary>The scenes with their inspector values, and one frame of play.</summary>
public static class Scenes
{
    public static void Load(string scene, RuntimePlatform platform = RuntimePlatform.IPhonePlayer)
    {
        // Clearing the last scene's objects and coroutines keeps them out of the new one. Play's
        // level change reloads through here too, while Time.frameCount and the coroutine clock
        // keep counting.
        Engine.Unload();
        Application.platform = platform;
        // A fixed 1024 by 768 screen and 1/60 s frames make the numbers repeatable: a
        // WaitForSeconds(1) resumes after 60 frames.
        Screen.width = 1024;
        Screen.height = 768;
        Time.deltaTime = 1 / 60f;
        switch (scene)
        {
            case "bike-intro":
                // The loader's overlay starts fully clear, with alpha 0.
                new GameObject("loader").AddComponent<LevelLoader>().guiObject = Overlay(0);
                break;
            case "bike":
                var bike = new GameObject("showroom").AddComponent<AI_bike>();
                bike.kastle = WithRenderer("kastle");
                bike.kola = WithRenderer("kola");
                bike.guiObject = Overlay(0.5f);
                bike.fadeTime = 0.3f;
                // Each public Texture field gets a blank texture named after the field. A printed
                // material entry then shows which field was applied, as _MainTex=TexKastle5.
                foreach (var field in typeof(AI_bike).GetFields().Where(f => f.FieldType == typeof(Texture)))
                    field.SetValue(bike, new Texture { name = field.Name });
                Rig<RotaceKamery>(15, 60, 0.5f);
                break;
            case "soldier":
                // The soldiers start at z 1, which the seed 0 case of the soldier draw test still
                // expects after the first frame.
                new GameObject("vojaci").transform.position = new Vector3(0, 0, 1);
                // Rig returns dynamic, so introTextura is set without naming the script's type.
                Rig<SoldierHider>(20, 80, 0.05f).introTextura = new Texture2D { name = "intro" };
                break;
            case "touch-camera":
                Rig<TouchCameraController>(20, 80, 0.05f).introTextura = new Texture2D { name = "intro" };
                break;
            default:
                throw new ArgumentException("no scene " + scene);
        }
    }

    /// <summary>
    /// The overlay is black, and only its alpha varies by scene: 0 for the intro, 0.5 for the
    /// showroom.
    /// </summary>
    static GUITexture Overlay(float alpha)
    {
        var overlay = new GameObject("overlay").AddComponent<GUITexture>();
        overlay.color = new Color(0, 0, 0, alpha);
        return overlay;
    }

    /// <summary>
    /// The Renderer carries the Material whose textures Play prints for this object.
    /// </summary>
    static GameObject WithRenderer(string name)
    {
        var gameObject = new GameObject(name);
        gameObject.AddComponent<Renderer>();
        return gameObject;
    }

    /// <summary>The camera scripts share their field names but no type.</summary>
    static dynamic Rig<T>(int zoomMIN, int zoomMAX, float panRate) where T : MonoBehaviour, new()
    {
        // A field name that a script lacks fails only when this line runs, with a
        // RuntimeBinderException from the dynamic binder.
        dynamic rig = new GameObject("pivot").AddComponent<T>();
        rig.CameraMoverVERTIKALNI = new GameObject("mover").transform;
        rig.cameraObject = new GameObject("camera");
        // This is the only Camera in each scene, so Camera.main finds it.
        rig.cameraObject.AddComponent<Camera>();
        rig.rotationRate = 10;
        rig.zoomRate = 5f;
        rig.zoomMIN = zoomMIN;
        rig.zoomMAX = zoomMAX;
        rig.panRate = panRate;
        return rig;
    }

    /// <summary>Plays one typed line as a frame, then loads the level asked for, if any.</summary>
    public static string Play(string line)
    {
        // Empty entries are dropped, so an empty line is a frame with no input.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A comma word that is not a click must be four invariant-culture numbers. Fewer throws
        // IndexOutOfRangeException, and a bad number throws FormatException.
        iPhoneInput.touches = words.Where(w => !w.StartsWith("click:") && w.Contains(',')).Select(Numbers)
            .Select(n => new iPhoneTouch { position = new Vector2(n[0], n[1]), deltaPosition = new Vector2(n[2], n[3]) }).ToArray();
        // Only the first click counts; Substring(6) strips the six characters of "click:".
        var tap = words.Where(w => w.StartsWith("click:")).Select(w => Numbers(w.Substring(6))).FirstOrDefault();
        // With no click the tap is null, so every GUI.Button returns false this frame.
        Engine.tap = tap == null ? null : new Vector2(tap[0], tap[1]);
        // The frame runs before the messages, so a message acts after this frame's Update and
        // OnGUI, and its effect shows in this same printed line.
        Engine.Frame();
        // Count rather than Any makes every object receive the message instead of stopping at the
        // first receiver. Click words contain commas, so they are never sent.
        foreach (var message in words.Where(w => !w.Contains(',')))
            if (Engine.objects.Count(o => o.SendMessage(message)) == 0)
                Console.Error.WriteLine("SendMessage " + message + " has no receiver");

        // Frame has already advanced frameCount, so the first line printed starts with 1.
        var shown = Time.frameCount.ToString();
        foreach (var o in Engine.objects)
        {
            // Objects are shown in the order they were created, each with its position and its
            // Euler angles in degrees.
            shown += $" | {o.name} {Show(o.transform.position)} {Show(o.transform.eulerAngles)}";
            if (o.GetComponent<Camera>() is Camera camera)
                shown += $" fov {camera.fieldOfView:F2}";
            if (o.GetComponent<GUITexture>() is GUITexture overlay)
                shown += $" alpha {overlay.color.a:F2}";
            if (o.renderer is Renderer renderer)
                shown += string.Concat(renderer.material.textures.Select(t => $" {t.Key}={t.Value.name}"));
        }
        // drawn holds only the last OnGUI pass.
        if (Engine.drawn.Count > 0)
            shown += " | GUI " + string.Join("; ", Engine.drawn);
        // A level asked during Update, OnGUI or a message is loaded here on the same platform. The
        // line printed still describes the old scene, and the new scripts start on the next frame.
        if (Engine.levelAsked is string level)
        {
            shown += " | load " + level;
            Load(level, Application.platform);
        }
        return shown;
    }

    /// <summary>
    /// The invariant culture makes '.' the decimal point whatever the machine's locale.
    /// </summary>
    static float[] Numbers(string text) => text.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();

    static string Show(Vector3 v) => $"({v.x:F2}, {v.y:F2}, {v.z:F2})";
}
