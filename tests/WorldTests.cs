/*
 * Tests the smaller world and menu scripts one at a time: traffic that runs or stops, the distance
 * marker, intro text, the cutscene timeline, the crosshair and preview, timers that hide objects,
 * the wheel blur and the post-effect material cache. Each test builds the objects it needs, runs
 * frames or sends trigger messages, and checks what was switched on, switched off or changed.
 * Timings below count the seconds run since the test began.
 */
using System;
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class WorldTests : Scene {

    /// <summary>
    /// Makes a spline car with an ActiveInactiveHandler at the given place, with its controller
    /// enabled or not as asked.
    /// </summary>
    static SplineController Traffic(Vector3 at, bool running) {
        var car = Make<SplineController>("Car");
        car.enabled = running;
        car.gameObject.AddComponent<ActiveInactiveHandler>();
        car.transform.position = at;
        return car;
    }

    [Fact]
    public void TrafficRunsOnlyInFrontOfTheCamera() {
        // The main camera sits at the origin facing +z, so the car at z 10 is ahead of it and the
        // car at z -10 is behind it.
        Make<Camera>("Camera", "MainCamera");
        var ahead = Traffic(new Vector3(3, 0, 10), false);
        var behind = Traffic(new Vector3(0, 0, -10), true);

        // One frame turns the ahead car's controller on and the behind car's off, the opposite of
        // how each started.
        Engine.Frame(0.02f);
        Assert.True(ahead.enabled);
        Assert.False(behind.enabled);
    }

    [Fact]
    public void TrafficStopsInsideAStopZone() {
        var car = Make<SplineController>("Car");
        car.Speed = 5;
        var zone = Make<CarStopHandler>("Zone", parent: car.gameObject);
        var other = Make<BoxCollider>("Other", "Traffic Car");

        // A Traffic Car staying in the zone stops the parent spline car, and leaving restores the
        // speed of 5 it had before.
        zone.SendMessage("OnTriggerStay", other);
        Assert.Equal(0, car.Speed);
        zone.SendMessage("OnTriggerExit", other);
        Assert.Equal(5, car.Speed);
    }

    [Fact]
    public void TheTrafficControllerLetsAnotherCarGoTwoSecondsLate() {
        var car = Make<SplineController>("Car");
        var controller = Make<TrafficController>("Controller", parent: car.gameObject);
        var player = Make<BoxCollider>("Player", "Player");
        var traffic = Make<BoxCollider>("Traffic", "traffic");

        // The player stops the car, and its exit restarts the car at 5 at once, though the test
        // never set a speed.
        controller.SendMessage("OnTriggerEnter", player);
        Assert.Equal(0, car.Speed);
        controller.SendMessage("OnTriggerExit", player);
        Assert.Equal(5, car.Speed);

        controller.SendMessage("OnTriggerEnter", traffic);
        Assert.Equal(0, car.Speed);
        // After another car tagged traffic leaves, the car stays stopped for 2 s: still 0 at 1.9 s
        // and 5 at 2.0 s.
        controller.SendMessage("OnTriggerExit", traffic);
        Engine.Run(1.9f);
        Assert.Equal(0, car.Speed);
        Engine.Run(0.1f);
        Assert.Equal(5, car.Speed);
    }

    [Fact]
    public void TrafficIgnoresOtherTags() {
        var car = Make<SplineController>("Car");
        car.Speed = 3;
        var zone = Make<CarStopHandler>("Zone", parent: car.gameObject);
        var controller = Make<TrafficController>("Controller", parent: car.gameObject);
        // With the Pedestrians tag neither script touches the speed of 3, even 2.1 s later, past
        // the 2 s restart delay.
        var other = Make<BoxCollider>("Pedestrian", "Pedestrians");

        zone.SendMessage("OnTriggerStay", other);
        zone.SendMessage("OnTriggerExit", other);
        controller.SendMessage("OnTriggerEnter", other);
        controller.SendMessage("OnTriggerExit", other);
        Engine.Run(2.1f);
        Assert.Equal(3, car.Speed);
    }

    [Fact]
    public void TheMarkerShowsWithinDistanceOfThePlayer() {
        var player = Make("Player", "Player");
        var marker = Make<DISTANCECALCULATION>("Marker");
        marker.distance = 10;
        var arrow = Make("Arrow", parent: marker.gameObject, active: false);
        // With the player at the origin and the marker at z 10, the distance is exactly the limit
        // of 10 and the arrow shows. Moving the player to z -0.5 makes it 10.5 and hides the
        // arrow.
        marker.transform.position = new Vector3(0, 0, 10);

        Engine.Frame(0.02f);
        Assert.True(arrow.activeSelf);
        player.transform.position = new Vector3(0, 0, -0.5f);
        Engine.Frame(0.02f);
        Assert.False(arrow.activeSelf);
    }

    [Fact]
    public void TheIntroTypesItsTextThenPausesForOk() {
        var intro = Make<PlayingText>("Intro");
        var sound = intro.gameObject.AddComponent<AudioSource>();
        intro.message = new[] { "Go!" };
        intro.myText = Make<Text>("Text");
        intro.LoadingBar = Make("Loading", active: false);
        intro.OkButton = Make("Ok", active: false);
        Engine.Frame(0.02f);

        // At 0.14 s only "G" is typed and the sound is playing; by 0.34 s all of "Go!" is shown,
        // time is paused at timeScale 0 and OK appears.
        Engine.Run(0.12f);
        Assert.Equal("G", intro.myText.text);
        Assert.True(sound.isPlaying);
        Assert.False(intro.OkButton.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal("Go!", intro.myText.text);
        Assert.Equal(0, Time.timeScale);
        Assert.True(intro.OkButton.activeSelf);

        // okClick restores timeScale to 1, shows the loading bar and hides the intro.
        intro.okClick();
        Assert.Equal(1, Time.timeScale);
        Assert.True(intro.LoadingBar.activeSelf);
        Assert.False(intro.gameObject.activeSelf);
    }

    [Fact]
    public void TheCutsceneFollowsItsTimeline() {
        var cut = Make<CutSceneHandler>("Cutscene");
        var blur = Make<MotionBlur>("Camera");
        blur.enabled = false;
        var sound = blur.gameObject.AddComponent<AudioSource>();
        cut.cam = blur.gameObject;
        cut.flash = Make<SplineController>("Flash").gameObject;
        cut.flash.SetActive(false);
        cut.loading = Make("Loading", active: false);
        cut.enemies = new[] { Make<Animator>("Enemy").gameObject };
        Engine.Frame(0);

        // Flash shows at 4 s, and by 10 s motion blur is on at half speed. Full speed returns by
        // 20 s, blur is off by 22 s with loading still hidden, and by 23.5 s the camera sound is
        // disabled and loading is shown.
        Engine.Run(3.9f);
        Assert.False(cut.flash.activeSelf);
        Engine.Run(0.1f);
        Assert.True(cut.flash.activeSelf);
        Engine.Run(6);
        Assert.True(blur.enabled);
        Assert.Equal(0.5f, Time.timeScale);
        Engine.Run(10);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(2);
        Assert.False(blur.enabled);
        Assert.False(cut.loading.activeSelf);
        Engine.Run(1.5f);
        Assert.False(sound.enabled);
        Assert.True(cut.loading.activeSelf);

        // OnFlashEnd knocks the enemies down and disables the flash's spline controller.
        cut.OnFlashEnd();
        Assert.True(Playing(cut.enemies[0], "Knockdown"));
        Assert.False(cut.flash.GetComponent<SplineController>().enabled);
    }

    [Fact]
    public void TheCrosshairStaysCentred() {
        var cross = Make<CrossHairScript>("Crosshair");
        cross.crosshair = new Texture2D(32, 32);

        Engine.Frame(0.02f);
        // (1024 - 32) / 2 = 496 and (768 - 32) / 2 = 368, so the 32-pixel crosshair stays centred
        // after SetResolution; the first rect follows the same rule on an 800 by 600 screen.
        Assert.Equal(new Rect(384, 284, 32, 32), Assert.Single(GUI.Drawn).position);
        Screen.SetResolution(1024, 768, false);
        Engine.Frame(0.02f);
        Assert.Equal(new Rect(496, 368, 32, 32), Assert.Single(GUI.Drawn).position);
    }

    [Fact]
    public void ThePreviewSpinsThreeDegreesAFrame() {
        var preview = Make<CharacterRotation>("Preview");

        // Two 0.02 s frames give 6 degrees, 3 degrees each.
        Engine.Frame(0.02f);
        Engine.Frame(0.02f);
        Assert.Equal(6, preview.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void AColliderGoesOffOnceSeen() {
        var box = Make<VisibleInvisibleScript>("Box").gameObject.AddComponent<BoxCollider>();

        box.SendMessage("OnBecameVisible");
        Assert.False(box.enabled);
    }

    [Fact]
    public void TheNoAdNoticeHidesAfterThreeSeconds() {
        var notice = Make<NoAdHandler>("Notice").gameObject;
        Engine.Frame(0);

        // The notice is still up at 2.9 s and hidden at 3 s.
        Engine.Run(2.9f);
        Assert.True(notice.activeSelf);
        Engine.Run(0.1f);
        Assert.False(notice.activeSelf);
    }

    [Fact]
    public void TheHealthTextHidesFiveSecondsAfterEachEnable() {
        var text = Make<hideHealthText>("HealthText").gameObject;

        // No frame runs before Run(5) here. The text hides 5 s after the start, and enabling it
        // again begins a new 5 s wait.
        Engine.Run(5);
        Assert.False(text.activeSelf);
        text.SetActive(true);
        Engine.Run(4.9f);
        Assert.True(text.activeSelf);
        Engine.Run(0.1f);
        Assert.False(text.activeSelf);
    }

    [Fact]
    public void TheWheelsBlurFollowsItsSpinUpToAQuarter() {
        var wheel = Make<ExampleWheelController>("Wheel");
        wheel.gameObject.AddComponent<Rigidbody>();
        wheel.acceleration = 20;
        wheel.motionVectorRenderer = Make<Renderer>("Blur");
        // A second wheel with no blur renderer must also run through the frames alongside the
        // first.
        Make<ExampleWheelController>("Bare wheel").gameObject.AddComponent<Rigidbody>();
        int motion = Shader.PropertyToID("_MotionAmount");

        Input.Press(KeyCode.UpArrow);
        Engine.Run(0.5f);
        // With acceleration 20 the blur amount is about 0.1 after 0.5 s and held at 0.25 after 2.5
        // s.
        Assert.Equal(0.1f, wheel.motionVectorRenderer.material.GetFloat(motion), 1);
        Engine.Run(2);
        Assert.Equal(0.25f, wheel.motionVectorRenderer.material.GetFloat(motion));
    }

    [Fact]
    public void PostFxMaterialsAreMadeOncePerShader() {
        var factory = new MaterialFactory();

        // Get names the material "PostFX - " plus the shader's last path part, marks it DontSave
        // and returns the same instance on a repeat call.
        var bloom = factory.Get("Hidden/Post FX/Bloom");
        Assert.Equal("PostFX - Bloom", bloom.name);
        Assert.Equal(HideFlags.DontSave, bloom.hideFlags);
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
    }

    [Fact]
    public void AMissingShaderThrowsAndDisposeEmptiesTheCache() {
        var factory = new MaterialFactory();
        // A failed lookup throws ArgumentException each time it is tried, so failures are not
        // cached.
        Assert.Throws<ArgumentException>(() => factory.Get(""));
        Assert.Throws<ArgumentException>(() => factory.Get(""));

        var bloom = factory.Get("Hidden/Post FX/Bloom");
        // Dispose destroys the cached material, which is gone after the next frame, and a later
        // Get makes a new one.
        factory.Dispose();
        Engine.Frame(0.02f);
        Assert.True(bloom == null);
        Assert.NotSame(bloom, factory.Get("Hidden/Post FX/Bloom"));
    }
}
