/*
 * Checks the goat AI, goal counting, ice blocks, the intro runs, the bell, the camera scripts and
 * the parallax layers. Objects are built with the SceneTest helpers, stepped once so start-up has
 * run, then driven with trigger and collision messages and timed waits. Barks reach goats as
 * OnTriggerStay2D messages carrying colliders tagged BarkRight or BarkLeft. Cages, stoppers,
 * checkpoints, platforms and boxes arrive through Enter or collision messages. Assertions compare
 * velocities, animation names, active flags, parents, positions and the active scene name.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 20 to 29: goats, camera and backgrounds.</summary>
public class GoatsAndCameraTests : SceneTest
{
    /// <summary>
    /// Passing a Transform reads the body on that Transform's object, as the fade and goat checks
    /// below do.
    /// </summary>
    static Vector2 Velocity(Component c) => c.GetComponent<Rigidbody2D>().velocity;
    static SkeletonAnimation Anim(Component c) => c.GetComponent<SkeletonAnimation>();

    [Fact]
    public void BarkRight_SendsAnIdleGoatRunningUntilItStops()
    {
        var goat = Goat();
        Engine.Step();
        var bark = Trigger("BarkRight");
        // An idle goat takes the bark: the bark object is hidden, the goat runs right at 8 under
        // GoatCollective, and by 1 second later it has stopped with IsRunning 0.
        goat.gameObject.SendMessage("OnTriggerStay2D", bark);
        Assert.False(bark.gameObject.activeSelf);
        Assert.Equal(8f, Velocity(goat).x);
        Assert.Equal("run_animation", Anim(goat).AnimationName);
        Assert.False(Anim(goat).skeleton.flipX);
        Assert.Equal(goat.GoatCollective.transform, goat.transform.parent);
        Seconds(1);
        Assert.Equal((0, 0f), (goat.IsRunning, Velocity(goat).x));
    }

    [Fact]
    public void BarkLeft_MirrorsAndARunningGoatIgnoresBarks()
    {
        var goat = Goat();
        Engine.Step();
        goat.gameObject.SendMessage("OnTriggerStay2D", Trigger("BarkLeft"));
        // A left bark mirrors the run: -8 along x and a flipped skeleton.
        Assert.Equal(-8f, Velocity(goat).x);
        Assert.True(Anim(goat).skeleton.flipX);
        // Once the goat is running, a right bark neither changes the -8 nor hides the bark object.
        var bark = Trigger("BarkRight");
        goat.gameObject.SendMessage("OnTriggerStay2D", bark);
        Assert.Equal(-8f, Velocity(goat).x);
        Assert.True(bark.gameObject.activeSelf);
    }

    [Fact]
    public void GoatStopperStopsAndPushRightStartsARun()
    {
        var goat = Goat();
        Engine.Step();
        goat.gameObject.SendMessage("OnTriggerStay2D", Trigger("BarkRight"));
        // goatStopper stops the run and sets the idle animation; a pushRight trigger then starts a
        // run without any bark.
        Enter(goat, Trigger("goatStopper"));
        Assert.Equal((0f, "Idle_animation", 0), (Velocity(goat).x, Anim(goat).AnimationName, goat.IsRunning));
        Enter(goat, Trigger("pushRight"));
        Assert.Equal(1, goat.IsRunning);
    }

    /// <summary>
    /// Goal needs 2 goats, and textAddition 1 / 2 is what the cage label should receive.
    /// </summary>
    AIGoat1 GoatForCage()
    {
        var goat = Goat();
        goat.textAddition = "1 / 2";
        goat.goalController = Obj<GoatCompletion>("Goal");
        goat.goalController.numOfGoats = 2;
        return goat;
    }

    [Fact]
    public void Cage_SwapsInTheCagesReplacementCountsAndUntags()
    {
        var goat = GoatForCage();
        var cage = Trigger("goatinCage");
        // The replacement is found through the cage's ReferenceToCorrectGoatReplacement; the label
        // is a TextMesh child of the cage.
        cage.gameObject.AddComponent<ReferenceToCorrectGoatReplacement>().thisGoatReplacement = Hidden("Caged");
        var label = Obj<TextMesh>("Label", parent: cage.gameObject);
        Engine.Step();
        Enter(goat, cage);
        Assert.True(cage.GetComponent<ReferenceToCorrectGoatReplacement>().thisGoatReplacement.activeSelf);
        Assert.False(goat.gameObject.activeSelf);
        Assert.Equal("1 / 2", label.text);
        // The swap raises goatsAtGoal from 0 to 1 and untags the cage.
        Assert.Equal(1, goat.goalController.goatsAtGoal);
        Assert.Equal("Untagged", cage.tag);
    }

    [Fact]
    public void Cage_WithNoReplacementAnywhereOnlyLogs()
    {
        // Without a replacement the goat stays active, the count stays 0 and the cage keeps its
        // tag.
        var goat = GoatForCage();
        var cage = Trigger("goatinCage");
        Engine.Step();
        Enter(goat, cage);
        Assert.True(goat.gameObject.activeSelf);
        Assert.Equal((0, "goatinCage"), (goat.goalController.goatsAtGoal, cage.tag));
    }

    [Fact]
    public void AllGoatsIn_ShowsVictoryFadesAndLoadsTheNextLevel()
    {
        var dog = Dog();
        var goal = Obj<GoatCompletion>("Goal");
        (goal.numOfGoats, goal.FadeSpeed, goal.LevelToLoad) = (1, 100, "2");
        (goal.fade, goal.PlayerC, goal.gameVictory) = (Obj<Rigidbody2D>("Fade").gameObject, dog.gameObject, Hidden("Victory"));
        Engine.Step();
        Assert.False(goal.gameVictory.activeSelf);
        // Raising goatsAtGoal to the needed count of 1 shows gameVictory on the next step.
        goal.goatsAtGoal = 1;
        Engine.Step();
        Assert.True(goal.gameVictory.activeSelf);
        // Hidden by hand, gameVictory must still be hidden a second later, so it is not shown
        // again every step; by then the fade moves at -100 (the negated FadeSpeed) and the dog
        // cannot move.
        goal.gameVictory.SetActive(false);
        Seconds(1);
        Assert.False(goal.gameVictory.activeSelf);
        Assert.Equal(-100f, Velocity(goal.fade.transform).x);
        Assert.False(dog.CanMove);
        // The load lands 7 seconds after the count was met: still Level at 6.9, level 2 by 7.0.
        Seconds(5.9f);
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Seconds(0.1f);
        Assert.Equal("2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Thorns_PutTheGoatBackAtTheLastCheckPoint()
    {
        // Goat(1) places the goat at x 1, which StartPos records; the checkpoint at x 3 then
        // becomes the return point.
        var goat = Goat(1);
        Engine.Step();
        Assert.Equal(1f, goat.StartPos.position.x);
        Enter(goat, Trigger("CheckPoint", x: 3));
        goat.transform.position = new Vector3(6, 0, 0);
        Enter(goat, Trigger("Thorns"));
        Assert.True(goat.Partcle.GetComponent<ParticleSystem>().isPlaying);
        // The thorn reset is delayed: after one step the goat is still at 6, and 0.1 seconds later
        // it is at 3.
        Engine.Step();
        Assert.Equal(6f, goat.transform.position.x);
        Seconds(0.1f);
        Assert.Equal(3f, goat.transform.position.x);
    }

    [Fact]
    public void RunningGoat_BreaksABoxAndAnIdleOneDoesNot()
    {
        var goat = Goat();
        var box = Obj<BoxCollider2D>("Box", "boxDestroyable", x: 50).gameObject;
        box.AddComponent<Rigidbody2D>();
        box.AddComponent<SpriteRenderer>();
        var burst = box.AddComponent<ParticleSystem>();
        var crash = box.AddComponent<AudioSource>();
        Engine.Step();
        // An idle goat's contact must not break the box. After a right bark the same contact, one
        // step later, plays the burst and crash and removes the collider, body and sprite
        // renderer.
        goat.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(box));
        Assert.False(burst.isPlaying);
        goat.gameObject.SendMessage("OnTriggerStay2D", Trigger("BarkRight"));
        goat.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(box));
        Engine.Step();
        Assert.True(burst.isPlaying && crash.isPlaying);
        Assert.True(box.GetComponent<BoxCollider2D>() == null && box.GetComponent<Rigidbody2D>() == null && box.GetComponent<SpriteRenderer>() == null);
    }

    [Fact]
    public void MovingPlatform_HalvesARunCarriesTheGoatAndLetsGo()
    {
        var goat = Goat();
        var platform = Obj("Platform", "MovingPlatform");
        Engine.Step();
        goat.gameObject.SendMessage("OnTriggerStay2D", Trigger("BarkRight"));
        goat.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(platform));
        // Contact with a MovingPlatform halves the run from 8 to 4; staying on it parents the
        // goat, and leaving clears the parent.
        Assert.Equal(4f, Velocity(goat).x);
        goat.gameObject.SendMessage("OnCollisionStay2D", new Collision2D(platform));
        Assert.Equal(platform.transform, goat.transform.parent);
        goat.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(platform));
        Assert.Null(goat.transform.parent);
    }

    IceBlockGoat IceBlock()
    {
        // Block at x 2 with a body and collider, holding a goat made by Goat() and a Burst prefab;
        // stepped once before velocities are set.
        var ice = Obj<IceBlockGoat>("Block", x: 2);
        ice.gameObject.AddComponent<Rigidbody2D>();
        ice.gameObject.AddComponent<BoxCollider2D>();
        ice.goat = Goat().gameObject;
        ice.particle = Prefab("Burst", "Burst");
        Engine.Step();
        return ice;
    }

    [Fact]
    public void IceBlock_LongFallThenStopFreesTheGoat()
    {
        // Falling at 6 for 0.5 seconds and then stopping frees the goat at the block's x of 2,
        // spawns a Burst and hides the block; the next test shows 0.3 seconds of the same fall
        // leaves both as they were.
        var ice = IceBlock();
        ice.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -6);
        Seconds(0.5f);
        Assert.False(ice.goat.activeSelf);
        ice.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Engine.Step();
        Assert.True(ice.goat.activeSelf);
        Assert.Equal(2f, ice.goat.transform.position.x);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Burst"));
        Assert.False(ice.gameObject.activeSelf);
    }

    [Fact]
    public void IceBlock_ShortFallKeepsTheGoatInside()
    {
        var ice = IceBlock();
        ice.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -6);
        Seconds(0.3f);
        ice.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Engine.Step();
        Assert.False(ice.goat.activeSelf);
        Assert.True(ice.gameObject.activeSelf);
    }

    [Fact]
    public void Intro_TriggersRunTheGoatsAndHoldThePlayer()
    {
        var dog = Dog();
        var intro = dog.gameObject.AddComponent<IntroBehaviour>();
        // Three goats with bodies and two trigger names: the first name runs the goats and
        // destroys its trigger. The second swaps the fences, plays the burst, stops camera follow
        // and locks the dog.
        intro.Goats = new[] { Obj<Rigidbody2D>("G1").gameObject, Obj<Rigidbody2D>("G2").gameObject, Obj<Rigidbody2D>("G3").gameObject };
        intro.TriggerNames = new[] { "First", "Second" };
        (intro.FenceToDestroy, intro.FenceToSpawn) = (Obj("OldFence"), Hidden("NewFence"));
        var cam = Obj<SmoothCamera>("Camera");
        cam.FollowActive = true;
        (intro.MainCam, intro.DestroyPart, intro.sA) = (cam.gameObject, Obj<ParticleSystem>("Burst"), Obj<SkeletonAnimation>("Jack"));
        Engine.Step();
        var first = Trigger("Untagged", "First");
        Enter(dog, first);
        Engine.Step();
        // After the first trigger the third goat moves at 2; after the second the first goat moves
        // at 3.
        Assert.Equal(2f, Velocity(intro.Goats[2].transform).x);
        Assert.True(first == null);
        var second = Trigger("Untagged", "Second");
        Enter(dog, second);
        Engine.Step();
        Assert.Equal((false, true, true), (intro.FenceToDestroy.activeSelf, intro.FenceToSpawn.activeSelf, intro.DestroyPart.isPlaying));
        Assert.Equal(3f, Velocity(intro.Goats[0].transform).x);
        Assert.False(cam.FollowActive || dog.CanMove);
        Assert.Equal("idle(jack)", intro.sA.AnimationName);
        // Movement returns within 3.2 seconds, by when the first goat and the second trigger have
        // been destroyed.
        Seconds(3.2f);
        Assert.True(dog.CanMove);
        Assert.True(intro.Goats[0] == null && second == null);
    }

    [Fact]
    public void LevelZeroGoatRun_NamedTriggerRunsTheGoatsEveryStep()
    {
        var run = Obj<LevelZeroGoatRun>("Run");
        run.Goats = new[] { Obj<Rigidbody2D>("Goat").gameObject };
        run.TriggerNames = new[] { "Start" };
        Engine.Step();
        // The trigger is matched by name, not tag. The velocity is zeroed by hand and is 3 again
        // one step later, so the run is applied on every step.
        Enter(run, Trigger("Untagged", "Start"));
        Engine.Step();
        run.Goats[0].GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Engine.Step();
        Assert.Equal(3f, Velocity(run.Goats[0].transform).x);
    }

    [Fact]
    public void Bell_RingsPutsGoatsAndPropsBackAndIgnoresBarksWhileRinging()
    {
        var bell = Obj<BellandGoatManager>("Bell");
        bell.gameObject.AddComponent<AudioSource>();
        bell.gameObject.AddComponent<SkeletonAnimation>();
        (bell.Goats, bell.GoatStartPOS) = (new[] { Obj("Goat", x: 1) }, new Vector3[1]);
        (bell.Props, bell.PropsStartPos) = (new[] { Obj("Prop", x: 2) }, new Vector3[1]);
        bell.BellNoise = new[] { Clip(), Clip(), Clip(), Clip() };
        bell.TimeToRespawn = 1;
        Engine.Step();
        bell.Goats[0].transform.position = bell.Props[0].transform.position = new Vector3(9, 0, 0);
        // A right bark rings, with sound and the Ring animation, and 1 second later
        // (TimeToRespawn) the moved goat and prop are back at x 1 and 2.
        Enter(bell, Trigger("BarkRight"));
        Assert.True(bell.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Ring", Anim(bell).AnimationName);
        Seconds(1);
        Assert.Equal((1f, 2f), (bell.Goats[0].transform.position.x, bell.Props[0].transform.position.x));
        bell.Goats[0].transform.position = new Vector3(9, 0, 0);
        // The left bark straight after is ignored: Idle shows by 0.5 seconds, yet 1.1 seconds
        // after it the goat is still at 9.
        Enter(bell, Trigger("BarkLeft"));
        Seconds(0.5f);
        Assert.Equal("Idle", Anim(bell).AnimationName);
        Seconds(0.6f);
        Assert.Equal(9f, bell.Goats[0].transform.position.x);
    }

    [Fact]
    public void Camera_StartsOnThePlayerAndFollowsWithTheFacingOffset()
    {
        var dog = Dog();
        dog.facingDir = 1;
        var cam = Obj<SmoothCamera>("Camera");
        // Smooth times of 0.05 let the camera settle within each one-second wait.
        cam.SmoothTimeX = cam.SmoothTimeY = 0.05f;
        Engine.Step();
        // After start-up the camera is at z -10; once following it settles at (2, 1, -5) with
        // facing 1. Facing 0 swings x to -2, and ignoreOffset takes it to 0.
        Assert.Equal(-10f, cam.transform.position.z);
        cam.FollowActive = true;
        Seconds(1);
        Assert.Equal((2f, 1f, -5f), (MathRound(cam.transform.position.x), MathRound(cam.transform.position.y), cam.transform.position.z));
        dog.facingDir = 0;
        Seconds(1);
        Assert.Equal(-2f, MathRound(cam.transform.position.x));
        cam.ignoreOffset = true;
        Seconds(1);
        Assert.Equal(0f, MathRound(cam.transform.position.x));
    }

    /// <summary>
    /// Rounds to two places so positions still easing toward their targets compare exactly.
    /// </summary>
    static float MathRound(float value) => System.MathF.Round(value, 2);

    [Fact]
    public void CameraTriggers_FollowDisableEnableAndPointOfInterest()
    {
        var dog = Dog();
        var cam = Obj<SmoothCamera>("Camera", "MainCamera");
        cam.gameObject.AddComponent<Camera>();
        var follow = Obj<OnTriggerCameraFollow>("Follow");
        (follow.sC, follow.invisibleWallToSpawn) = (cam, Hidden("Wall"));
        var poi = Obj<PointOfInterest>("Poi");
        Engine.Step();
        // The follow trigger turns camera follow on and shows the invisible wall.
        Enter(follow, dog);
        Assert.True(cam.FollowActive && follow.invisibleWallToSpawn.activeSelf);
        // Both capitalisations of Disable turn following off, both of Enable turn it on, and stop
        // leaves it on. The cases run in order, so each starts from the state the one before left.
        foreach (var (word, following) in new[] { ("Disable", false), ("enable", true), ("stop", true), ("disable", false), ("Enable", true) })
        {
            var inhibitor = Obj<DisableCameraFollowBoxCollider>(word);
            (inhibitor.sC, inhibitor.mainCam, inhibitor.typeOfCameraInhibitor) = (cam, cam.gameObject, word);
            Enter(inhibitor, dog);
            Assert.Equal(following, cam.FollowActive);
        }
        // A PointOfInterest becomes the camera target with the offset ignored; exiting hands the
        // target back to the dog and restores the offset.
        Enter(poi, dog);
        Assert.Equal((poi.gameObject, true), (cam.target, cam.ignoreOffset));
        poi.gameObject.SendMessage("OnTriggerExit2D", dog.GetComponent<Collider2D>());
        Assert.Equal((dog.gameObject, false), (cam.target, cam.ignoreOffset));
    }

    [Fact]
    public void AutoCorrect_KeepsTheWidthAtFourThirdsAndOffLeavesItAlone()
    {
        var cam = Obj<Camera>("Camera");
        cam.aspect = 4f / 3f;
        var fix = cam.gameObject.AddComponent<CameraAutoCorrect>();
        Engine.Step();
        // For an aspect of 4/3 the size is expected to be 11.15; with toDesiredAspect off, a size
        // set by hand stays at 5.
        Assert.Equal(11.15f, cam.orthographicSize, 2);
        fix.toDesiredAspect = false;
        cam.orthographicSize = 5;
        Engine.Step();
        Assert.Equal(5f, cam.orthographicSize);
    }

    [Fact]
    public void Parallax_LayersMoveByDepthAndParallax2DampsX()
    {
        var cam = Obj<Parallax>("Camera");
        var near = Obj("Near").transform;
        near.position = new Vector3(0, 0, -2);
        var far = Obj("Far").transform;
        // Near layer at z -2, far at z 5, smoothing 4: a camera move of 1 shifts them by -0.5 and
        // 1.25, each its z divided by 4.
        far.position = new Vector3(0, 0, 5);
        (cam.backgrounds, cam.smoothing) = (new[] { near, far }, 4);
        var layer = Obj<Parallax2>("Layer", y: 3);
        (layer.target, layer.FollowActive, layer.SmoothTimeX) = (Obj("Target", x: 4), true, 0.05f);
        Engine.Step();
        cam.transform.position = new Vector3(1, 0, 0);
        Engine.Step();
        Assert.Equal((-0.5f, 1.25f), (near.position.x, far.position.x));
        Seconds(1);
        Assert.Equal((4f, 3f), (MathRound(layer.transform.position.x), layer.transform.position.y));
    }
}
