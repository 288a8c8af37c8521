/*
 * Base class for scene tests: each test resets the engine and opens "Level", then uses these
 * helpers to build objects, advance simulated time and fake input. Object builders set name, tag,
 * position and parent in one call, and Dog and Goat assemble fully wired player and goat
 * components. Time moves in steps that Seconds counts as 0.02 s each, and Press holds a key for
 * exactly one step.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test opens scene "Level" on a fresh engine and builds its objects as a loaded scene would hold them.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        // The reset comes before the load, so every test starts with "Level" as the active scene
        // and none of the previous test's objects.
        Engine.Reset();
        SceneManager.LoadScene("Level");
    }

    protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0)
    {
        // Objects are created in the active scene at z 0, unparented unless parent is given.
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    protected static T Obj<T>(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0) where T : Component, new() =>
        Obj(name, tag, parent, x, y).AddComponent<T>();

    protected static GameObject Hidden(string name)
    {
        var go = Obj(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>An object kept under an inactive parent, as a prefab.</summary>
    protected static GameObject Prefab(string name, string tag) => Obj(name, tag, Hidden("Prefabs"));

    /// <summary>A trigger collider that the ground ray does not see.</summary>
    protected static Collider2D Trigger(string tag, string name = "Trigger", float x = 0, float y = 0) =>
        Obj<CircleCollider2D>(name, tag, null, x, y);

    /// <summary>
    /// The clip is 500 samples at 1000 Hz on one channel, so it lasts 0.5 s.
    /// </summary>
    protected static AudioClip Clip() => AudioClip.Create("clip", 500, 1, 1000, false);

    /// <summary>
    /// Converts seconds to steps of 0.02 s plus one extra, e.g. 0.5 gives 26 steps and 1.2 gives
    /// 61.
    /// </summary>
    protected static void Seconds(float seconds) => Engine.Step((int)Math.Round(seconds / 0.02) + 1);

    protected static void Press(KeyCode key)
    {
        // The key is down for a single step only, then released, so each press reaches the game
        // for one frame.
        Input.SetKey(key, true);
        Engine.Step();
        Input.SetKey(key, false);
    }

    /// <summary>
    /// The other component's object needs a Collider2D, since that collider is what the trigger
    /// message carries.
    /// </summary>
    protected static void Enter(Component target, Component other) => target.gameObject.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());

    protected static PlayerControllerScript Dog(bool ground = true)
    {
        var dog = Obj("Dog", "Player");
        dog.AddComponent<Rigidbody2D>();
        dog.AddComponent<CircleCollider2D>();
        dog.AddComponent<AudioSource>();
        var p = dog.AddComponent<PlayerControllerScript>();
        p.SpineAnim = Obj("SpineAnim", parent: dog);
        p.sA = p.SpineAnim.AddComponent<SkeletonAnimation>();
        p.walk = Obj<AudioSource>("Walk", parent: dog).gameObject;
        p.JumpAS = Obj<AudioSource>("JumpAS", parent: dog);
        // JumpAS is muted while all other sound sources stay audible.
        p.JumpAS.mute = true;
        p.PushNoise = Obj<AudioSource>("PushNoise", parent: dog);
        p.HayRoll = Obj<AudioSource>("HayRoll", parent: dog);
        p.bark = new[] { Clip(), Clip() };
        p.jumpSFX = p.PushSFX = Clip();
        p.barkLeftPos = Obj<BoxCollider2D>("BarkL", "BarkLeft", dog, -1).gameObject;
        p.barkRightPos = Obj<BoxCollider2D>("BarkR", "BarkRight", dog, 1).gameObject;
        p.JumpParticle = Prefab("JumpParticle", "JumpParticle");
        p.Part = Obj<ParticleSystem>("Part", parent: dog);
        p.curSpeed = 5;
        p.jumpVelocity = 6;
        // A 10 by 0.1 ground strip sits just below the dog at the origin; ground false leaves the
        // dog with nothing underneath.
        if (ground) Obj<BoxCollider2D>("Ground", y: -0.1f).size = new Vector2(10, 0.1f);
        return p;
    }

    protected static AIGoat1 Goat(float x = 0)
    {
        var go = Obj("Goat", "Goat", x: x);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<AudioSource>();
        go.AddComponent<SkeletonAnimation>();
        var goat = go.AddComponent<AIGoat1>();
        // The goat targets any Player-tagged object; if none exists, a Player-tagged trigger is
        // made for it.
        goat.player = GameObject.FindGameObjectWithTag("Player") ?? Trigger("Player", "Player").gameObject;
        goat.Baaah = new[] { Clip(), Clip() };
        goat.Partcle = Obj<ParticleSystem>("Partcle").gameObject;
        goat.Partcle.AddComponent<AudioSource>();
        goat.GoatCollective = Obj("GoatCollective");
        goat.StartPos = Obj("StartPos").transform;
        goat.AmountPushed = 8;
        goat.howLongTheyRunAway = 1;
        return goat;
    }
}
