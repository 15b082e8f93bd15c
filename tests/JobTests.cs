/*
 * Loads the example's scenes and plays lines through Scenes.Play, then checks what the engine
 * holds: positions, Euler angles, field of view, overlay alpha, renderer textures and the last
 * frame's GUI calls. Touches use the program's x,y,dx,dy tokens, built by Fingers or taken from
 * Spread and Squeeze, and plain words go out as messages. The helpers find objects by the names
 * Scenes.Load gives them, so each test loads its scene first. Expected numbers follow from Load's
 * 1024 by 768 screen and its 1/60 s frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads a scene with the example's setup and plays typed frames through it. The engine
/// is one static host, so the tests share one class and run one after another.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Each finger started at the point position minus delta, so both began at 500,400. They are
    /// now 800 apart, having started 0 apart.
    /// </summary>
    const string Spread = "100,400,-400,0 900,400,400,0";
    /// <summary>
    /// This is the reverse of Spread: the fingers started at 100 and 900 and now meet at 500.
    /// </summary>
    const string Squeeze = "500,400,400,0 500,400,-400,0";

    /// <summary>
    /// The same line is played every frame; the default empty line is a frame with no input.
    /// </summary>
    static void Play(int frames, string line = "")
    {
        for (var i = 0; i < frames; i++)
            Scenes.Play(line);
    }

    /// <summary>
    /// The fingers sit in a row at y 400, 100 apart, all with the same delta. Fingers(2, 60, 0)
    /// gives "300,400,60,0 400,400,60,0".
    /// </summary>
    static string Fingers(int count, int dx, int dy) =>
        string.Join(" ", Enumerable.Range(0, count).Select(i => $"{300 + 100 * i},400,{dx},{dy}"));

    static Transform Pivot => GameObject.Find("pivot").transform;
    static Transform Mover => GameObject.Find("mover").transform;
    /// <summary>
    /// This is the first script on the pivot, read dynamically for its zoomMIN and zoomMAX.
    /// </summary>
    static dynamic Rig => GameObject.Find("pivot").GetComponent<MonoBehaviour>();
    static float Alpha => GameObject.Find("overlay").GetComponent<GUITexture>().color.a;
    static string Texture(string name, string property) => GameObject.Find(name).renderer.material.textures[property].name;

    /// <summary>
    /// With precision 2, xUnit rounds both values to two decimals before comparing.
    /// </summary>
    static void Near(float expected, float actual) => Assert.Equal(expected, actual, 2);

    static void AssertPosition(Transform transform, float x, float y, float z)
    {
        Near(x, transform.position.x);
        Near(y, transform.position.y);
        Near(z, transform.position.z);
    }

    /// <summary>
    /// The home pose is the pivot's yaw and position, the mover's pitch and the camera's field of
    /// view.
    /// </summary>
    static void AssertHomePose(float yaw, float y, float z, float pitch, float fieldOfView)
    {
        Near(yaw, Pivot.eulerAngles.y);
        AssertPosition(Pivot, 0, y, z);
        Near(pitch, Mover.eulerAngles.x);
        Near(fieldOfView, Camera.main.fieldOfView);
    }

    [Fact]
    public void IntroDarkensTheOverlayAndLoadsBikeAfterAboutOneSecond()
    {
        Scenes.Load("bike-intro");
        // 55 frames are under a second at 1/60 s. By frame 65 the level change has replaced the
        // loader with the showroom.
        Play(55);
        Near(0.5f, Alpha);
        Assert.NotNull(GameObject.Find("loader"));
        Play(10);
        Assert.Null(GameObject.Find("loader"));
        Assert.NotNull(GameObject.Find("kastle"));
    }

    [Fact]
    public void ShowroomOpensWithItsTexturesAndFadesTheOverlayOut()
    {
        // These flags are static and outlive earlier tests, so they are set true here to show that
        // the scene's first frame clears them.
        iPhoneKeyboard.autorotateToPortrait = iPhoneKeyboard.autorotateToPortraitUpsideDown = true;
        iPhoneKeyboard.autorotateToLandscapeLeft = iPhoneKeyboard.autorotateToLandscapeRight = true;
        Scenes.Load("bike");
        Play(1);
        Assert.False(iPhoneKeyboard.autorotateToPortrait || iPhoneKeyboard.autorotateToPortraitUpsideDown);
        Assert.False(iPhoneKeyboard.autorotateToLandscapeLeft || iPhoneKeyboard.autorotateToLandscapeRight);
        Assert.Equal("TexKastle5", Texture("kastle", "_MainTex"));
        Assert.Equal("TexBila", Texture("kola", "_SphereTex"));
        // After one frame the overlay has fallen at most a little from Load's 0.5.
        Assert.InRange(Alpha, 0.45f, 0.5f);
        Near(0.6f, GameObject.Find("showroom").GetComponent<AI_bike>().Barva.a);
        Play(55);
        Assert.True(Alpha > 0);
        // By frame 62 the overlay is fully clear.
        Play(6);
        Assert.Equal(0, Alpha);
    }

    [Fact]
    public void EachBodyButtonPutsItsTextureOnTheBodyAndFlashesTheOverlay()
    {
        Scenes.Load("bike");
        // 61 frames let the opening fade end, so each button starts from a clear overlay.
        Play(61);
        foreach (var button in new[] { "Kastle1", "Kastle1_1", "Kastle2", "Kastle2_1", "Kastle3", "Kastle3_1", "Kastle4", "Kastle4_1", "Kastle5", "Kastle5_1" })
        {
            Play(1, button);
            Assert.Equal("Tex" + button, Texture("kastle", "_MainTex"));
            Assert.Equal("TexBila", Texture("kola", "_SphereTex"));
            Assert.True(Alpha > 0.4f);
            // 19 more frames clear the flash before the next button.
            Play(19);
            Assert.Equal(0, Alpha);
        }
    }

    [Fact]
    public void EachWheelButtonPutsItsTextureOnTheWheels()
    {
        Scenes.Load("bike");
        Play(1);
        foreach (var colour in new[] { "Cervena", "Orange", "Zluta", "Cerna", "Zelena", "Chrom", "Chrom1", "Bila", "Modra", "Zlata" })
        {
            Play(1, "Kola" + colour);
            Assert.Equal("Tex" + colour, Texture("kola", "_SphereTex"));
            Assert.Equal("TexKastle5", Texture("kastle", "_MainTex"));
        }
    }

    [Fact]
    public void PauseLoadsTheIntroAgain()
    {
        Scenes.Load("bike");
        Play(1);
        // The pause message asks for the intro, and the same Play call reloads it, so the showroom
        // is already gone.
        Play(1, "OnApplicationPause");
        Assert.NotNull(GameObject.Find("loader"));
        Assert.Null(GameObject.Find("showroom"));
    }

    [Fact]
    public void ShowroomCameraStartsAtHomeScalesItsRatesAndResetsUnderFourFingers()
    {
        Scenes.Load("bike");
        Play(1);
        AssertHomePose(220, 2.2f, 0, 10, 30);
        AssertPosition(Mover, 0, 2.2f, 0);

        // 800 / 1024 turns rotationRate 10 into 7, zoomRate 5 into 3.9 and panRate 0.5 into 0.39.
        Play(1, Fingers(1, 60, -60));
        // One finger turns yaw from 220 to 227 and pitch from 10 to 17, with no roll.
        Near(227, Pivot.eulerAngles.y);
        Near(17, Mover.eulerAngles.x);
        Near(0, Mover.eulerAngles.z);
        // The fingers started at 450 and 550, 100 apart, and end 200 apart, a gain of 100. The
        // field of view goes from 30 to about 23.49.
        Play(1, "400,300,-50,0 600,300,50,0");
        Near(30 - 100 * 5 * 0.78125f / 60, Camera.main.fieldOfView);
        Play(1, Fingers(2, 60, 0));
        // Two fingers moving right shift the mover by -0.5 scaled by 800/1024, that is -0.39.
        Near(-0.5f * 0.78125f, Mover.position.x);

        Play(1, Fingers(4, 0, 0));
        AssertHomePose(220, 2.2f, 0, 10, 30);
        AssertPosition(Mover, 0, 2.2f, 0);
    }

    [Fact]
    public void AndroidShowroomOrbitsWithFingerZeroOnly()
    {
        Scenes.Load("bike", RuntimePlatform.Android);
        Play(1);
        // The second finger's own drag is ignored: finger 0 alone gives the same 227 and 17 as on
        // the iPhone.
        Play(1, "300,400,60,-60 500,400,-60,0");
        Near(227, Pivot.eulerAngles.y);
        Near(17, Mover.eulerAngles.x);
        Play(1, Spread);
        Play(1, Fingers(4, 0, 0));
        Near(30, Camera.main.fieldOfView);
        AssertPosition(Mover, 0, 2.2f, 0);
        // The four-finger frame brings zoom and mover home, but the pivot's yaw stays away from
        // 220.
        Assert.NotEqual(220, Pivot.eulerAngles.y, 1);
    }

    [Fact]
    public void ShowroomIgnoresThreeFingers()
    {
        Scenes.Load("bike");
        Play(1);
        Play(1, Fingers(1, 60, -60));
        var (yaw, pitch) = (Pivot.eulerAngles.y, Mover.eulerAngles.x);
        // Three frames of three fingers leave yaw, pitch, mover and zoom unchanged.
        Play(3, Fingers(3, 100, 100));
        Near(yaw, Pivot.eulerAngles.y);
        Near(pitch, Mover.eulerAngles.x);
        AssertPosition(Mover, 0, 2.2f, 0);
        Near(30, Camera.main.fieldOfView);
    }

    [Fact]
    public void SoldierViewerOrbitsZoomsPansAndResets()
    {
        // A fixed seed fixes the scene's random draw, so the soldiers' place is the same each run.
        UnityEngine.Random.seed = 0;
        Scenes.Load("soldier");
        Play(1);
        Assert.Contains("DrawTexture intro", Engine.drawn);
        Play(1, Fingers(1, 60, -60));
        // After the first touch the intro is no longer drawn.
        Assert.Empty(Engine.drawn);
        Near(10, Pivot.eulerAngles.y);
        Near(10, Mover.eulerAngles.x);
        Play(1, Spread);
        Assert.Equal(20, Camera.main.fieldOfView);
        Play(1, Fingers(3, 60, 0));
        Assert.True(Pivot.position.z > 0);
        Play(1, Fingers(4, 0, 0));
        AssertHomePose(90, 0.9f, 0.07f, 0, 60);
    }

    [Fact]
    public void SoldierDrawMovesTheSoldiersOnOneAndTwoOnly()
    {
        // These seeds pick System.Random draws: 16 moves the soldiers to y -20 at z 0, 18 to the
        // origin, and 0 leaves them at z 1.
        foreach (var (seed, y, z) in new[] { (16, -20f, 0f), (18, 0f, 0f), (0, 0f, 1f) })
        {
            UnityEngine.Random.seed = seed;
            Scenes.Load("soldier");
            Play(1);
            AssertPosition(GameObject.Find("vojaci").transform, 0, y, z);
        }
    }

    [Fact]
    public void TouchCameraShowsItsIntroLabelAndResetButton()
    {
        Scenes.Load("touch-camera");
        Play(1);
        // The first frame draws the intro, the reset button and the pitch label, in that order.
        Assert.Equal(new[] { "DrawTexture intro", "Button reset", "Label VERTICAL: 0.00" }, Engine.drawn);
        Play(1, Fingers(1, 60, -60));
        Assert.Equal(new[] { "Button reset", "Label VERTICAL: 10.00" }, Engine.drawn);
        Near(10, Pivot.eulerAngles.y);
        Play(1, Spread);
        Assert.Equal(20, Camera.main.fieldOfView);
        // A tap at 10,20 misses the reset button and leaves the yaw at 10. The tap at 1000,20 hits
        // it and restores the home pose.
        Play(1, "click:10,20");
        Near(10, Pivot.eulerAngles.y);
        Play(1, "click:1000,20");
        AssertHomePose(90, 0.9f, 0.07f, 0, 60);
        Play(1, Fingers(1, 60, -60));
        Play(1, Fingers(4, 0, 0));
        AssertHomePose(90, 0.9f, 0.07f, 0, 60);
    }

    [Fact]
    public void AnyTouchDismissesTheIntroImage()
    {
        foreach (var (scene, fingers) in new[] { ("soldier", 5), ("touch-camera", 3) })
        {
            Scenes.Load(scene);
            // Two idle frames show the intro stays until touched.
            Play(2);
            Assert.Contains("DrawTexture intro", Engine.drawn);
            Play(1, Fingers(fingers, 0, 0));
            Play(1);
            Assert.DoesNotContain("DrawTexture intro", Engine.drawn);
        }
    }

    [Fact]
    public void PitchStaysWithinItsLimitAndAnUpwardTiltPastZeroIsUndone()
    {
        foreach (var (scene, platform, limit) in new[] { ("bike", RuntimePlatform.IPhonePlayer, 45f), ("bike", RuntimePlatform.Android, 45f), ("soldier", RuntimePlatform.IPhonePlayer, 80f) })
        {
            Scenes.Load(scene, platform);
            Play(1);
            // Dragging up for 20 frames stops the pitch within 6 degrees below the limit. The
            // reverse drag brings it back to between 0 and 6.
            Play(20, Fingers(1, 0, -30));
            Assert.InRange(Mover.eulerAngles.x, limit - 6, limit);
            Play(20, Fingers(1, 0, 30));
            Assert.InRange(Mover.eulerAngles.x, 0, 6);
        }
    }

    [Fact]
    public void ZoomStaysWithinZoomMinAndZoomMax()
    {
        foreach (var scene in new[] { "bike", "soldier", "touch-camera" })
        {
            Scenes.Load(scene);
            Play(1);
            // Three frames of Spread pin the field of view at the rig's zoomMIN, and three of
            // Squeeze at its zoomMAX.
            Play(3, Spread);
            Assert.Equal(Rig.zoomMIN, Camera.main.fieldOfView);
            Play(3, Squeeze);
            Assert.Equal(Rig.zoomMAX, Camera.main.fieldOfView);
        }
    }

    [Fact]
    public void PanStaysInsideEachBox()
    {
        Scenes.Load("bike");
        Play(1);
        // The bike's mover is held in a box: x within ±2, y from 0 to 2.2, z within ±2.
        Play(10, Fingers(2, 100, 0));
        Assert.Equal(-2, Mover.position.x);
        Play(10, Fingers(2, -100, 0));
        Assert.Equal(2, Mover.position.x);
        Play(30, Fingers(2, 0, 100));
        AssertPosition(Mover, 2, 0, -2);
        Play(40, Fingers(2, 0, -100));
        AssertPosition(Mover, 2, 2.2f, 2);

        // The soldiers pan with three fingers, the touch camera with two; both move the pivot along
        // its forward axis, z at first and x after the reset's yaw of 90.
        foreach (var (scene, fingers, low, high) in new[] { ("soldier", 3, -0.5f, 0.5f), ("touch-camera", 2, 0f, 2f) })
        {
            // side is the box's half-width on the pan axis: 0.2 for the soldiers, 0.3 for the
            // touch camera.
            var side = fingers == 3 ? 0.2f : 0.3f;
            Scenes.Load(scene);
            Play(1);
            Play(10, Fingers(fingers, 100, 100));
            AssertPosition(Pivot, 0, low, side);
            Play(10, Fingers(fingers, -100, 0));
            Near(-side, Pivot.position.z);
            // The four-finger reset turns the pivot's yaw to 90 before the second run of pans, so
            // they move it along x.
            Play(1, Fingers(4, 0, 0));
            Play(60, Fingers(fingers, 100, -100));
            AssertPosition(Pivot, side, high, 0.07f);
            Play(10, Fingers(fingers, -100, 0));
            Near(-side, Pivot.position.x);
        }
    }
}
