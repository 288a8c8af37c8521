// The start: does the engine's part for one small level. It builds the level's objects from the real
// scripts on the stand-in, as a loaded scene would hold them, plays it through input and the contacts
// that the physics would report, and prints one line per event. Exit code 0 when scene "2" loads.
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

// Loaded before any object is built, so the load cannot remove the objects created below, and the
// active scene already reads "1" at the first print.
SceneManager.LoadScene("1");

// The dog, with its Spine skeleton, sounds, bark hitboxes and particles.
var dog = Obj("Dog", "Player");
var dogBody = dog.AddComponent<Rigidbody2D>();
dog.AddComponent<CircleCollider2D>();
dog.AddComponent<AudioSource>();
// Scripts are added while no frame runs, so Engine.Register defers their Awake. Every field set
// below is therefore in place when the first Engine.Step calls Awake and then Start on each
// behaviour, in the order the scripts were added.
var player = dog.AddComponent<PlayerControllerScript>();
player.SpineAnim = Obj("SpineAnim", parent: dog);
player.sA = player.SpineAnim.AddComponent<SkeletonAnimation>();
player.walk = Obj("Walk", parent: dog);
player.walk.AddComponent<AudioSource>();
player.JumpAS = Obj("JumpAS", parent: dog).AddComponent<AudioSource>();
player.PushNoise = Obj("PushNoise", parent: dog).AddComponent<AudioSource>();
player.bark = new[] { AudioClip.Create("bark1", 4410, 1, 44100, false), AudioClip.Create("bark2", 4410, 1, 44100, false) };
player.jumpSFX = AudioClip.Create("jump", 22050, 1, 44100, false);
player.PushSFX = AudioClip.Create("push", 22050, 1, 44100, false);
// The bark hitboxes sit one unit to either side of the dog and move with it, because setting the
// dog's position carries its children along.
player.barkLeftPos = Obj("BarkLeft", "BarkLeft", dog, -1);
player.barkLeftPos.AddComponent<BoxCollider2D>();
player.barkRightPos = Obj("BarkRight", "BarkRight", dog, 1);
player.barkRightPos.AddComponent<BoxCollider2D>();
var prefabs = Obj("Prefabs");
prefabs.SetActive(false);
player.JumpParticle = Obj("JumpParticle", parent: prefabs);
player.Part = Obj("Part", parent: dog).AddComponent<ParticleSystem>();
player.curSpeed = 5;
player.jumpVelocity = 6;

// The ground under the dog's ground ray.
Obj("Ground", y: -0.1f).AddComponent<BoxCollider2D>().size = new Vector2(40, 0.1f);

// The goal that counts the goats, and the goat.
var goal = Obj("Goal").AddComponent<GoatCompletion>();
goal.numOfGoats = 1;
goal.FadeSpeed = 100;
goal.fade = Obj("Fade", x: 30);
goal.fade.AddComponent<Rigidbody2D>();
goal.PlayerC = dog;
goal.LevelToLoad = "2";

var goatObject = Obj("Goat", "Goat", x: 3);
var goatBody = goatObject.AddComponent<Rigidbody2D>();
goatObject.AddComponent<CircleCollider2D>();
goatObject.AddComponent<AudioSource>();
var goatAnim = goatObject.AddComponent<SkeletonAnimation>();
var goat = goatObject.AddComponent<AIGoat1>();
goat.Baaah = new[] { AudioClip.Create("baa1", 8820, 1, 44100, false), AudioClip.Create("baa2", 8820, 1, 44100, false) };
goat.Partcle = Obj("Partcle");
goat.Partcle.AddComponent<ParticleSystem>();
goat.Partcle.AddComponent<AudioSource>();
goat.GoatCollective = Obj("GoatCollective");
goat.StartPos = Obj("GoatStart").transform;
goat.goalController = goal;
goat.AmountPushed = 8;
goat.howLongTheyRunAway = 0.5f;
goat.textAddition = "1 / 1";

// The cage, with the caged goat that replaces the running one.
var cage = Obj("Cage", "goatinCage", x: 10);
cage.AddComponent<BoxCollider2D>();
var cagedGoat = Obj("CagedGoat", parent: cage, x: 10);
cagedGoat.SetActive(false);
cage.AddComponent<ReferenceToCorrectGoatReplacement>().thisGoatReplacement = cagedGoat;
var cageText = Obj("CageText", parent: cage, x: 10, y: 2).AddComponent<TextMesh>();

// The main camera, following the dog.
var cameraObject = Obj("Main Camera", "MainCamera");
// Tagged MainCamera and holding a Camera, which is what Camera.main looks for when it scans the
// active objects.
cameraObject.AddComponent<Camera>();
var smoothCamera = cameraObject.AddComponent<SmoothCamera>();
smoothCamera.FollowActive = true;
smoothCamera.SmoothTimeX = smoothCamera.SmoothTimeY = 0.3f;

// This first frame wakes and starts every script built above, so the camera position printed next
// is its position after one full frame.
Engine.Step();
Console.WriteLine($"scene {SceneManager.GetActiveScene().name}: camera on the dog at {cameraObject.transform.position}");

Input.SetAxis("Horizontal", 1);
// The axis stays at 1 for all 50 frames. The velocity printed is whatever the scripts left on the
// body, since nothing simulates it.
Engine.Step(50);
Input.SetAxis("Horizontal", 0);
Console.WriteLine($"dog walks right: velocity {dogBody.velocity}, animation {player.sA.AnimationName}");

// The button is set for exactly one Step and then released.
Input.SetButton("Jump", true);
Engine.Step();
Input.SetButton("Jump", false);
Console.WriteLine($"dog jumps: velocity {dogBody.velocity}, animation {player.sA.AnimationName}");

Input.SetButton("Fire1", true);
Engine.Step();
Input.SetButton("Fire1", false);
Console.WriteLine($"dog barks: right hitbox {(player.barkRightPos.activeSelf ? "on" : "off")}, can bark {player.CanBark}");

// Stands in for a physics trigger contact. Each live script on the goat that has a one-argument
// OnTriggerStay2D gets it, with the bark collider as its argument.
goatObject.SendMessage("OnTriggerStay2D", player.barkRightPos.GetComponent<Collider2D>());
Engine.Step();
Console.WriteLine($"goat runs: velocity {goatBody.velocity}, animation {goatAnim.AnimationName}, running {goat.IsRunning}");

Engine.Step(10);
// Sent between frames, after 10 more Steps. GetComponent<Collider2D> returns the cage's
// BoxCollider2D, which is its only collider.
goatObject.SendMessage("OnTriggerEnter2D", cage.GetComponent<Collider2D>());
Console.WriteLine($"goat caged: goats at goal {goal.goatsAtGoal} of {goal.numOfGoats}, cage reads \"{cageText.text}\", caged goat {(cagedGoat.activeSelf ? "shown" : "hidden")}");
Console.WriteLine($"camera at {cameraObject.transform.position}");

// A scene load asked for during a frame is held until that frame ends, so the check after each
// Step sees it. The cap of 1000 frames bounds the wait if the load never comes.
for (int frame = 0; frame < 1000 && SceneManager.GetActiveScene().name != "2"; frame++)
{
    Engine.Step();
}
Console.WriteLine($"scene loaded: {SceneManager.GetActiveScene().name}");
return SceneManager.GetActiveScene().name == "2" ? 0 : 1;

// The position is set before the parent, and the parent setter keeps the world position, so x and
// y are world coordinates. For example, CagedGoat at x 10 under the cage at x 10 stays at 10, not
// 20.
static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0)
{
    var go = new GameObject(name) { tag = tag };
    go.transform.position = new Vector3(x, y, 0);
    if (parent != null) go.transform.parent = parent.transform;
    return go;
}
