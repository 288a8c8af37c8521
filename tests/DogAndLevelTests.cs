/*
 * Drives the dog controller and the level scripts through scripted frames and checks what they
 * leave behind: velocities, animation names, active flags, audio mute states, parents, positions
 * and the active scene name. Most tests build their objects with the SceneTest helpers and call
 * Engine.Step once before sending anything, so component start-up has run. They then feed input
 * through the Input stub's Set members, or send trigger and collision messages directly. Time
 * moves with Engine.Step or Seconds. Delays are pinned by asserting just before and just after the
 * expected moment, such as 2.9 and 3.0 seconds for a three-second lock.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 19: the dog and the level mechanics.</summary>
public class DogAndLevelTests : SceneTest
{
    /// <summary>
    /// Reads the Rigidbody2D on the given component's object; the fade, wall and platform checks
    /// pass a Transform, so the body read is the one on that Transform's object.
    /// </summary>
    static Rigidbody2D Body(Component c) => c.GetComponent<Rigidbody2D>();
    /// <summary>
    /// Name of the scene active at the moment of the call, which is what every load check compares
    /// against.
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void Walk_MovesFacesRunsAndFlips()
    {
        var dog = Dog();
        Input.SetAxis("Horizontal", 1);
        Engine.Step(2);
        // A horizontal axis of 1 is expected to give exactly 4 along x after two steps, compared
        // to three decimals, with facing 1 and moving 1.
        Assert.Equal(4f, Body(dog).velocity.x, 3);
        Assert.Equal((1, 1), (dog.facingDir, dog.Ismoving));
        Assert.Equal("Run_A_3/8/19", dog.sA.AnimationName);
        Assert.False(dog.sA.skeleton.flipX);
        // Turning left must flip the skeleton, and the test expects the circle collider's x offset
        // mirrored to -7.
        Input.SetAxis("Horizontal", -1);
        Engine.Step(2);
        Assert.True(dog.sA.skeleton.flipX);
        Assert.Equal(-7f, dog.GetComponent<CircleCollider2D>().offset.x);
    }

    [Fact]
    public void Jump_FromGroundLaunchesWithParticleAndSound()
    {
        var dog = Dog();
        // The step before the press lets the dog settle its grounded state, which the next test
        // reads as GroundedI right after its first step.
        Engine.Step();
        Input.SetButton("Jump", true);
        Engine.Step();
        // Releasing after the step keeps the press to one frame; the Input stub records a down
        // edge only when a button goes from released to held.
        Input.SetButton("Jump", false);
        Assert.Equal(6f, Body(dog).velocity.y);
        Assert.Equal("Jump", dog.sA.AnimationName);
        Assert.NotNull(GameObject.FindGameObjectWithTag("JumpParticle"));
        Assert.False(dog.JumpAS.mute);
        // The jump sound is unmuted on the jump and must be muted again 0.5 seconds later.
        Seconds(0.5f);
        Assert.True(dog.JumpAS.mute);
    }

    [Fact]
    public void Jump_WithNothingUnderTheRayDoesNothing()
    {
        // With ground: false nothing is under the dog, so GroundedI stays 0, and the press must
        // neither change vertical velocity nor spawn a JumpParticle.
        var dog = Dog(ground: false);
        Engine.Step();
        Assert.Equal(0, dog.GroundedI);
        Input.SetButton("Jump", true);
        Engine.Step();
        Assert.Equal(0f, Body(dog).velocity.y);
        Assert.Null(GameObject.FindGameObjectWithTag("JumpParticle"));
    }

    [Fact]
    public void Bark_ShowsFacingHitboxFlipsThornsAndRecovers()
    {
        var dog = Dog();
        // SwapThorns is added to the dog itself, and the bark is expected to raise its SwapThorn
        // flag.
        var thorns = dog.gameObject.AddComponent<SwapThorns>();
        thorns.ThornStartActive = new[] { Obj("A") };
        thorns.ThornStartFalse = new[] { Obj("B") };
        // With facing 1 only the right bark hitbox should appear.
        dog.facingDir = 1;
        Engine.Step();
        Input.SetButton("Fire1", true);
        Engine.Step();
        Input.SetButton("Fire1", false);
        Assert.True(dog.barkRightPos.activeSelf);
        Assert.False(dog.barkLeftPos.activeSelf);
        // CanBark drops to 0 while the bark is out and must be back to 1 within 0.3 seconds, when
        // the right hitbox is hidden again.
        Assert.Equal(0, dog.CanBark);
        Assert.True(thorns.SwapThorn);
        Assert.True(dog.GetComponent<AudioSource>().isPlaying);
        Seconds(0.3f);
        Assert.False(dog.barkRightPos.activeSelf);
        Assert.Equal(1, dog.CanBark);
    }

    [Fact]
    public void Respawn_ThornsReturnToCheckPointAndMenuLoads()
    {
        var dog = Dog();
        Engine.Step();
        // The checkpoint at (5, 2) must be entered before the thorns, because it sets where the
        // thorn touch puts the dog back.
        Enter(dog, Trigger("CheckPoint", x: 5, y: 2));
        Enter(dog, Trigger("Thorns"));
        Assert.Equal((5f, 2f), (dog.transform.position.x, dog.transform.position.y));
        Assert.True(dog.Part.isPlaying);
        // A trigger tagged Menu loads the scene named MainMenu.
        Enter(dog, Trigger("Menu"));
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void Wind_LiftsTheDogAndPushesDogAndGoatRight()
    {
        var dog = Dog();
        var goat = Goat(3);
        // Both get strength 100, so one expected x velocity, 0.04, serves the dog and the goat;
        // the plain Wind tag instead lifts the dog to 1 along y.
        dog.WindHorizontalStrength = goat.WindHorizontalStrength = 100;
        Engine.Step();
        // The message is sent directly rather than through an overlap, so the tag of the passed
        // collider alone picks the effect.
        dog.gameObject.SendMessage("OnTriggerStay2D", Trigger("Wind"));
        Assert.Equal(1f, Body(dog).velocity.y);
        foreach (var c in new Component[] { dog, goat })
        {
            c.gameObject.SendMessage("OnTriggerStay2D", Trigger("WindRight"));
            Assert.Equal(0.04f, Body(c).velocity.x, 4);
        }
    }

    [Fact]
    public void Platforms_CarryTheDogAndPushingSounds()
    {
        var dog = Dog();
        Engine.Step();
        var platform = Obj("Platform", "MovingPlatform");
        // Touching a MovingPlatform parents the dog to it, and leaving clears the parent, so the
        // dog rides along in between.
        dog.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(platform));
        Assert.Equal(platform.transform, dog.transform.parent);
        dog.gameObject.SendMessage("OnCollisionExit2D", new Collision2D(platform));
        Assert.Null(dog.transform.parent);
        // Input is held so the dog is moving when it hits the box; the push noise then sounds for
        // under half a second. A hay roll contact unmutes HayRoll, which had stayed muted.
        Input.SetAxis("Horizontal", 1);
        Engine.Step();
        dog.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Obj("Box", "box")));
        Assert.False(dog.PushNoise.mute);
        Seconds(0.5f);
        Assert.True(dog.PushNoise.mute);
        Assert.True(dog.HayRoll.mute);
        dog.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Obj("Hay", "HayRoll")));
        Assert.False(dog.HayRoll.mute);
    }

    [Fact]
    public void Keys_MoonJumpEndingAndReload()
    {
        var dog = Dog();
        // M turns on moonJump; B loads the Ending scene, which destroys the dog.
        Press(KeyCode.M);
        Engine.Step();
        Assert.True(dog.moonJump);
        Press(KeyCode.B);
        Assert.Equal("Ending", Scene);
        // Uses == null rather than Assert.Null because Unity objects compare equal to null once
        // destroyed.
        Assert.True(dog == null);
        dog = Dog();
        // With a fresh dog in Ending, R reloads the active scene, so the dog is destroyed again
        // while the scene name stays Ending.
        Press(KeyCode.R);
        Assert.True(dog == null);
        Assert.Equal("Ending", Scene);
    }

    [Fact]
    public void Calls_ReloadSceneResetsTimeAndExitQuits()
    {
        var dog = Dog();
        Engine.Step();
        // Time scale is set to 0 first to show that ReloadScene puts it back to 1 as well as
        // reloading.
        Time.timeScale = 0;
        dog.ReloadScene();
        Assert.True(dog == null);
        Assert.Equal(1f, Time.timeScale);
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Dog().Exit();
        // The handler is removed so the static Application.quitting event carries no listener into
        // later tests.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void MovementLock_HoldsThePlayerForThreeSeconds()
    {
        var dog = Dog();
        var hault = Obj<HaultandDestroy>("Hault");
        Engine.Step();
        // A HaultandDestroy trigger entered by the dog blocks movement for three seconds: still
        // blocked at 2.9, free at 3.0.
        Enter(hault, dog);
        Assert.False(dog.CanMove);
        Seconds(2.9f);
        Assert.False(dog.CanMove);
        Seconds(0.1f);
        Assert.True(dog.CanMove);
    }

    [Fact]
    public void SpawnTrigger_ClonesUnderLocationAndGoesOnExit()
    {
        var dog = Dog();
        // PlayerTriggers on the dog reacts to the SpawnObject trigger, whose ObjectReferences give
        // what to clone and where.
        dog.gameObject.AddComponent<PlayerTriggers>();
        var trigger = Trigger("SpawnObject");
        var refs = trigger.gameObject.AddComponent<ObjectReferences>();
        refs.OBJtoSpawn = new[] { Prefab("Crate", "Crate") };
        refs.LocationToSpawn = Obj("Location", x: 4).transform;
        Engine.Step();
        Enter(dog, trigger);
        var crate = GameObject.FindGameObjectWithTag("Crate");
        // The clone must sit under LocationToSpawn, at its x of 4.
        Assert.Equal(refs.LocationToSpawn, crate.transform.parent);
        Assert.Equal(4f, crate.transform.position.x);
        dog.gameObject.SendMessage("OnTriggerExit2D", trigger);
        // Leaving the trigger destroys it; the check waits one step because Unity carries out a
        // destroy at the end of the frame.
        Engine.Step();
        Assert.True(trigger == null);
    }

    /// <summary>
    /// Gives the dog a ChangeLevelOnPlayer with a fade object that has a Rigidbody2D, a canvas,
    /// fade speed 50 and level 2 to load.
    /// </summary>
    ChangeLevelOnPlayer LevelChanger(PlayerControllerScript dog)
    {
        var change = dog.gameObject.AddComponent<ChangeLevelOnPlayer>();
        change.fade = Obj<Rigidbody2D>("Fade").gameObject;
        change.Canvasui = Obj("Canvas");
        change.FadeSpeed = 50;
        change.LevelToLoad = "2";
        return change;
    }

    [Fact]
    public void Goal_FreezesThePlayerSlidesTheFadeAndLoads()
    {
        var dog = Dog();
        var change = LevelChanger(dog);
        Engine.Step();
        // Reaching Goal must destroy the canvas, zero the dog's gravity, send the fade left at -50
        // (the negated FadeSpeed) and lock movement.
        Enter(dog, Trigger("Goal"));
        Engine.Step();
        Assert.True(change.Canvasui == null);
        Assert.Equal(0f, Body(dog).gravityScale);
        Assert.Equal(-50f, Body(change.fade.transform).velocity.x);
        Assert.False(dog.CanMove);
        // The scene is still Level 1.9 seconds after the goal and level 2 by 2.0.
        Seconds(1.9f);
        Assert.Equal("Level", Scene);
        Seconds(0.1f);
        Assert.Equal("2", Scene);
    }

    [Fact]
    public void WorldOneLoad_LoadsTheLoadersLevel()
    {
        var dog = Dog();
        // fadeTime 1 puts the load one second after the dog enters, and the loader's leveltoLoad
        // wins over the changer's LevelToLoad of 2.
        LevelChanger(dog).fadeTime = 1;
        var loader = Trigger("WorldOneLoad").gameObject.AddComponent<OverworldWorldLoader>();
        loader.worldToLoad = 1;
        loader.worldUiText = Obj<Text>("Progress").gameObject;
        loader.leveltoLoad = "World1";
        Engine.Step();
        Enter(dog, loader);
        Seconds(1);
        Assert.Equal("World1", Scene);
    }

    [Fact]
    public void Tutorial_PlayerInsideFadesTheTextOut()
    {
        var tutorial = Obj<Tutorial>("Tutorial");
        tutorial.controlText = Obj<SpriteRenderer>("Controls");
        tutorial.duration = 1;
        // A bare trigger tagged Player is enough for the tutorial; the text stays fully opaque
        // until a stay message reports it inside.
        var player = Trigger("Player");
        Seconds(1);
        Assert.Equal(1f, tutorial.controlText.color.a);
        tutorial.gameObject.SendMessage("OnTriggerStay2D", player);
        // With duration 1 the alpha is about halfway at 0.5 seconds and reaches 0 at 1 second.
        Seconds(0.5f);
        Assert.InRange(tutorial.controlText.color.a, 0.3f, 0.7f);
        Seconds(0.5f);
        Assert.Equal(0f, tutorial.controlText.color.a);
    }

    TotemBehaviour Totem(int dirToMove)
    {
        var totem = Obj<TotemBehaviour>("Totem");
        // The partner platform has a Rigidbody2D and a TranslatePlatform; the totem's start-up
        // must set its overide flag, as the first totem test checks.
        totem.partnerMovingPlat = Obj<Rigidbody2D>("Platform").gameObject.AddComponent<TranslatePlatform>();
        totem.aS = Obj<AudioSource>("Sound");
        totem.sA = Obj<SkeletonAnimation>("Anim");
        (totem.animName, totem.animNameOff, totem.animIdle) = ("On", "Off", "Idle");
        totem.animationWaitTime = 0.5f;
        // Target (5, 5) and duration 0.05; dirToMove picks the axis, with 0 moving along y and 1
        // along x in the tests below.
        totem.TranslationUpPos = new Vector2(5, 5);
        totem.duration = 0.05f;
        totem.dirToMove = dirToMove;
        // Steps once so the totem has started before the caller sends barks.
        Engine.Step();
        return totem;
    }

    [Fact]
    public void Totem_BarksSendThePlatformUpThenDown()
    {
        var totem = Totem(0);
        var platform = totem.partnerMovingPlat.transform;
        Assert.True(totem.partnerMovingPlat.overide);
        // A right bark plays On and starts the climb. One step later the platform is between 0.01
        // and 4. By 0.5 seconds it sits at 5 with the sound muted and Off playing, then Idle after
        // another 0.5.
        Enter(totem, Trigger("BarkRight"));
        Assert.Equal("On", totem.sA.AnimationName);
        Engine.Step();
        Assert.InRange(platform.position.y, 0.01f, 4f);
        Assert.False(totem.aS.mute);
        Seconds(0.5f);
        Assert.Equal(5f, platform.position.y, 2);
        Assert.True(totem.aS.mute);
        Assert.Equal("Off", totem.sA.AnimationName);
        Seconds(0.5f);
        Assert.Equal("Idle", totem.sA.AnimationName);
        // A left bark brings the platform back down to 0.
        Enter(totem, Trigger("BarkLeft"));
        Seconds(1);
        Assert.Equal(0f, platform.position.y, 2);
    }

    [Fact]
    public void Totem_HorizontalMovesAlongX()
    {
        var totem = Totem(1);
        Enter(totem, Trigger("BarkRight"));
        Seconds(1);
        // With dirToMove 1 the platform ends at x 5 while y stays 0; x is rounded to two places
        // before comparing.
        Assert.Equal((5f, 0f), (MathF.Round(totem.partnerMovingPlat.transform.position.x, 2), totem.partnerMovingPlat.transform.position.y));
    }

    [Fact]
    public void Pulley_CatchRaisesTheWallAndThePulleyRestsAtOrigin()
    {
        // Starts at y 2, above OriginY 1, rising at 3. One step later the pulley's vertical
        // velocity and force are 0 and the wall moves down at -5.
        var pulley = Obj<Pulley>("Pulley", y: 2);
        Body(pulley.gameObject.AddComponent<Rigidbody2D>()).velocity = new Vector2(0, 3);
        var force = pulley.gameObject.AddComponent<ConstantForce2D>();
        pulley.GoalWall = Obj<Rigidbody2D>("Wall").gameObject;
        pulley.OriginY = 1;
        Engine.Step();
        Assert.Equal((0f, 0f, -5f), (Body(pulley).velocity.y, force.force.y, Body(pulley.GoalWall.transform).velocity.y));
        var katch = Trigger("PulleyCatch");
        Enter(pulley, katch);
        // Inside PulleyCatch and moved below OriginY, the force becomes 1 and the wall rises at 5;
        // leaving the catch sends the wall down at -5 again.
        pulley.transform.position = new Vector3(0, 0, 0);
        Engine.Step();
        Assert.Equal((1f, 5f), (force.force.y, Body(pulley.GoalWall.transform).velocity.y));
        pulley.gameObject.SendMessage("OnTriggerExit2D", katch);
        Engine.Step();
        Assert.Equal(-5f, Body(pulley.GoalWall.transform).velocity.y);
    }

    [Fact]
    public void SwapThorns_ShowsOneGroupAtATime()
    {
        var thorns = Obj<SwapThorns>("Thorns");
        // A starts hidden and B shown, so the first step proves start-up turns A on and B off;
        // raising SwapThorn then reverses both.
        thorns.ThornStartActive = new[] { Hidden("A") };
        thorns.ThornStartFalse = new[] { Obj("B") };
        Engine.Step();
        Assert.Equal((true, false), (thorns.ThornStartActive[0].activeSelf, thorns.ThornStartFalse[0].activeSelf));
        thorns.SwapThorn = true;
        Engine.Step();
        Assert.Equal((false, true), (thorns.ThornStartActive[0].activeSelf, thorns.ThornStartFalse[0].activeSelf));
    }

    [Fact]
    public void Icicles_SpawnEveryTwoSecondsAndMeltAfterOneAndAHalf()
    {
        var spawner = Obj<FallingIcicles>("Spawner", x: 3);
        // None exists at 1.9 seconds, one is parented under the spawner by 2.1, and its
        // DestroyIcicle removes it 1.5 seconds later.
        spawner.Icicle = Prefab("Icicle", "Icicle");
        spawner.Icicle.AddComponent<DestroyIcicle>();
        Seconds(1.9f);
        Assert.Null(GameObject.FindGameObjectWithTag("Icicle"));
        Seconds(0.2f);
        var icicle = GameObject.FindGameObjectWithTag("Icicle");
        Assert.Equal(spawner.transform, icicle.transform.parent);
        Seconds(1.5f);
        Assert.True(icicle == null);
    }

    [Fact]
    public void RollingBall_DogRollsUpAndABreakerFreesHim()
    {
        var player = Trigger("Player");
        var ball = Obj<SpriteRenderer>("Ball");
        var roll = Obj<RolledOver>("Roll");
        (roll.Player, roll.Ball, roll.DogInBall) = (player.gameObject, ball.gameObject, new Sprite());
        var breaker = roll.gameObject.AddComponent<BallDestroy>();
        (breaker.Player, breaker.Ball) = (player.gameObject, ball.gameObject);
        Engine.Step();
        // The player entering hides the player, puts DogInBall on the ball and retags the roller
        // DogeInBall; a Breaker then shows the player again and hides the ball.
        Enter(roll, player);
        Assert.False(player.gameObject.activeSelf);
        Assert.Same(roll.DogInBall, ball.sprite);
        Assert.Equal("DogeInBall", roll.tag);
        Enter(roll, Trigger("Breaker"));
        Assert.True(player.gameObject.activeSelf);
        Assert.False(ball.gameObject.activeSelf);
    }

    [Fact]
    public void RollingBall_DogAndGoatAreBothFreed()
    {
        var player = Trigger("Player");
        var ball = Obj<SpriteRenderer>("Ball");
        var roll = Obj<DogAndGoatRollup>("Roll");
        (roll.Player, roll.Ball, roll.DogAndGoatInBall) = (player.gameObject, ball.gameObject, new Sprite());
        var breaker = roll.gameObject.AddComponent<BallDestroy>();
        (breaker.Player, breaker.Ball, breaker.Goat) = (player.gameObject, ball.gameObject, Hidden("Goat"));
        Engine.Step();
        Enter(roll, player);
        Assert.Same(roll.DogAndGoatInBall, ball.sprite);
        Enter(roll, Trigger("Breaker"));
        Assert.True(player.gameObject.activeSelf && breaker.Goat.activeSelf);
        Assert.False(ball.gameObject.activeSelf);
    }

    [Fact]
    public void Leaf_PlayerTouchTurnsItIntoAGoat()
    {
        var leaf = Obj<LeafDestroy>("Leaf");
        leaf.effect = Obj<ParticleSystem>("Effect");
        leaf.BecomeGoat = Obj<SpriteRenderer>("Goat").gameObject;
        leaf.JalranoTestSprite1 = new Sprite();
        leaf.ObjToDestroy = Obj("Bush");
        Engine.Step();
        Enter(leaf, Trigger("Player"));
        // The second step lets the destroy of ObjToDestroy take effect before its null check.
        Engine.Step();
        Assert.True(leaf.effect.isPlaying);
        Assert.Same(leaf.JalranoTestSprite1, leaf.BecomeGoat.GetComponent<SpriteRenderer>().sprite);
        Assert.True(leaf.ObjToDestroy == null);
    }

    [Fact]
    public void Triggers_PlayerOrBarkActivatesTheirObjects()
    {
        var activate = Obj<OnTriggerActivateOBJ>("Activate");
        activate.objToSpawn = Hidden("Thing");
        var spawn = Obj<GoatSpawn>("Spawn");
        spawn.Goat = Hidden("Goat");
        var bell = Obj<BellControllerTwo>("Bell");
        bell.objToSpawn = Hidden("Ringing");
        var player = Trigger("Player");
        Engine.Step();
        // The bell wants a bark: the player's entry leaves its object hidden, while the other two
        // scripts activate on the player.
        Enter(bell, player);
        Assert.False(bell.objToSpawn.activeSelf);
        Enter(activate, player);
        Enter(spawn, player);
        Enter(bell, Trigger("BarkLeft"));
        Assert.True(activate.objToSpawn.activeSelf && spawn.Goat.activeSelf && bell.objToSpawn.activeSelf);
    }

    [Fact]
    public void EnterPlayAudio_RingsOnceThenIdles()
    {
        var ring = Obj<AudioSource>("Ring");
        var anim = ring.gameObject.AddComponent<SkeletonAnimation>();
        ring.gameObject.AddComponent<OnEnterPlayAudio>();
        var player = Trigger("Player");
        Engine.Step();
        Enter(ring, player);
        Assert.True(ring.isPlaying);
        Assert.Equal("Ring", anim.AnimationName);
        // The ring is back to Idle within 1.2 seconds, and a second entry leaves Idle, so it rings
        // only once.
        Seconds(1.2f);
        Assert.Equal("Idle", anim.AnimationName);
        Enter(ring, player);
        Assert.Equal("Idle", anim.AnimationName);
    }

    [Fact]
    public void Effects_WindBlowsBarkVanishesAndCopyFollows()
    {
        var blower = Obj<BloweyBloweyUppyUppy>("Blower", "wind");
        // The blower pushes a 3D Rigidbody; after the player enters, its y velocity is 0.02.
        blower.gameObject.AddComponent<Rigidbody>();
        var bark = Obj<BarkDeletion>("Bark");
        var copy = Obj<CopyPosition>("Copy");
        copy.ParentTransform = Obj("Parent", x: 2, y: 1).transform;
        Engine.Step();
        Enter(blower, Trigger("Player"));
        Assert.Equal(0.02f, blower.rb.velocity.y, 4);
        // CopyPosition puts its object at the parent's x of 2 and at y 0.952 with the parent at y
        // 1.
        Assert.Equal((2f, 0.952f), (copy.transform.position.x, copy.transform.position.y));
        // BarkDeletion removes its object between 0.5 and 0.6 seconds.
        Seconds(0.5f);
        Assert.False(bark == null);
        Seconds(0.1f);
        Assert.True(bark == null);
    }

    [Fact]
    public void Ending_DancesAndLoadsCredits()
    {
        var ending = Obj<Ending>("Ending");
        ending.endingspawnGuy = Hidden("Guy");
        ending.sA = new[] { Obj<SkeletonAnimation>("Dancer") };
        // timeOnScreen 1 puts Credits one second after the player enters; entering also shows the
        // spawned guy and starts Victory_Dance.
        ending.timeOnScreen = 1;
        Engine.Step();
        Enter(ending, Trigger("Player"));
        Assert.True(ending.endingspawnGuy.activeSelf);
        Assert.Equal("Victory_Dance", ending.sA[0].AnimationName);
        Seconds(1);
        Assert.Equal("Credits", Scene);
    }
}
