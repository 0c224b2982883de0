/*
 * Drives the game's combat and world scripts through scripted frames, clicks, touches and hits,
 * and checks what they leave behind: health, panels, spawned clones, positions and the game-over
 * log line. Small builders share the setup. At places a named, tagged object that starts inactive,
 * Trigger gives it a trigger box, Hits spawns one tagged collider a frame on a spot, and Walker
 * builds agents that move. Game wires a minimal GameManager so that game over can happen and be
 * read from the log through Over.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class CombatTests : World
{
    /// <summary>
    /// Clicks and touches land here, so a ray from the main camera reaches objects placed ahead of
    /// it along the z axis.
    /// </summary>
    static readonly Vector2 Centre = new Vector2(Screen.width / 2f, Screen.height / 2f);

    // GameOver first asks for an interstitial.
    static bool Over => Debug.logs.Contains("插屏广告");

    /// <summary>
    /// Objects start inactive so components can be added and set up before SetActive wakes them;
    /// on: true is for objects that need nothing more.
    /// </summary>
    static GameObject At(string name, Vector3 p, string tag = null, GameObject parent = null, bool on = false)
    {
        var g = Obj(name, parent, tag);
        g.transform.position = p;
        g.SetActive(on);
        return g;
    }

    /// <summary>
    /// dailGamePlay and FuhuoPanel share one object; GameManager's other references stay unset.
    /// </summary>
    static GameManager Game() => Activate(Add<GameManager>(Obj("GM"), m =>
    {
        m.pnWait = Ui<Image>().gameObject;
        m.dailGamePlay = m.FuhuoPanel = Obj();
        m.msnPanel = Add<RectTransform>(Obj());
        m.m_text = Ui<Text>();
    }));

    /// <summary>
    /// The trigger object is still inactive; callers activate it through the component they add.
    /// </summary>
    static GameObject Trigger(Vector3 p, string tag = null) => Add<BoxCollider>(At("trigger", p, tag), c => c.isTrigger = true).gameObject;

    // One object of the tag arrives there each frame.
    static void Hits(Component at, string tag, int n, bool shell = false)
    {
        // The frame runs after each object is switched on, so n hits take n frames and the target
        // meets each arrival in its own frame; shell adds a Rigidbody and tankDamage to each hit.
        for (int i = 0; i < n; i++, Engine.Frame())
        {
            var g = Add<BoxCollider>(At("hit", at.transform.position, tag)).gameObject;
            if (shell) { Add<Rigidbody>(g); Add<tankDamage>(g); }
            g.SetActive(true);
        }
    }

    static Camera MainCamera() => Activate(Add<Camera>(Obj("cam", tag: "MainCamera")));
    /// <summary>
    /// Counts every live object with the name, templates included, so spawned clones show up as the
    /// count above one.
    /// </summary>
    static int Count(string name) => Engine.Objects.Count(g => g.name == name);

    [Fact]
    public void PlayerIsHurtHealedOnceAndDiesToGameOver()
    {
        Game();
        var player = At("player", Vector3.zero, "Player");
        Add<BoxCollider>(player);
        var health = Activate(Add<playerHealth>(player, h => h.healthBar = Ui<Image>()));
        // The damage trigger sits at x = 10 and the pickup at x = 20; moving the player onto a
        // spot and running 0.1 s counts as one entry.
        Activate(Add<playerDamage>(Trigger(new Vector3(10, 0, 0))));
        var pickup = Add<powerUp>(Trigger(new Vector3(20, 0, 0)));
        Activate(Add<MapMarker>(pickup.gameObject));

        void Go(float x) { player.transform.position = new Vector3(x, 0, 0); Frames(0.1f); }
        Go(10);
        Assert.Equal(9, health.count);
        Go(20);
        Assert.Equal(10, health.count); // a 40-point pickup tops out at 10
        Assert.False(pickup.gameObject.activeInHierarchy);
        // Taking the pickup hides it and removes its MapMarker.
        Assert.Null(pickup.GetComponent<MapMarker>());

        // Ten more entries into the damage trigger take the count from 10 to 0, and the spent
        // pickup at x = 20 no longer heals.
        for (int i = 0; i < 10; i++) { Go(0); Go(10); }
        Go(20);
        Assert.Equal(0, health.count);
        // Game over does not come in the frame of death but within the next second.
        Assert.False(Over);
        Frames(1);
        Assert.True(Over);
    }

    [Fact]
    public void WaterEndsTheGameForThePlayerOnly()
    {
        Game();
        // A car entering the water changes nothing; only the Player tag ends the game.
        var water = Activate(Add<waterGameover>(Trigger(Vector3.zero)));
        Hits(water, "car", 1);
        Assert.False(Over);
        Hits(water, "Player", 1);
        Assert.True(Over);
    }

    [Fact]
    public void ClickOnATargetAttacksFreezesItAndJumpsBack()
    {
        MainCamera();
        var enemy = Obj("enemy", tag: "Hit");
        var freeze = Obj("freeze", enemy);
        // The target's own forward points along x, so the camera ending on Vector3.forward shows
        // it turned toward the target's position, not to its rotation.
        var target = At("target", new Vector3(0, 0, 20), "attackTarget", enemy, true);
        target.transform.eulerAngles = new Vector3(0, 90, 0);
        Add<BoxCollider>(target);
        Activate(Add<SWS.splineMove>(enemy));
        Animator inner = Ui<Animator>();
        GameObject upper = Ui<Text>().gameObject, hand = Obj();
        var player = Add<Rigidbody>(Obj()).gameObject;
        var anim = Add<Animator>(player);
        Activate(Add<Attack_Controller>(player, a =>
        {
            a.upperHand = upper; a.innerHand = hand; a.innerPlayerAnim = inner;
            a.attackTarget = a.handPositionAndRotationTarget = Ui<Text>().transform;
            a.ObjForStopAnim = target.transform;
        }));

        // The click lands on the target at z = 20 straight ahead of the camera.
        Input.Click(Centre);
        Frames(0.1f);
        Assert.Contains("Target : target", Debug.logs);
        Assert.Equal("attack", inner.state);
        // The player's animator is paused while the attack plays, and the freeze child of the
        // enemy is switched on.
        Assert.Equal(0, anim.speed);
        Assert.True(freeze.activeInHierarchy);
        Assert.Equal(Vector3.forward, Camera.main.transform.forward); // toward the target

        // A jump object clicked during the attack is left for later.
        target.SetActive(false);
        var jump = At("jump", new Vector3(0, 0, 30), "jumpObj", on: true);
        Add<BoxCollider>(jump);
        Input.Click(Centre);
        Frames(0.1f);
        Assert.Equal("jumpObj", jump.tag);
        // Counted from the first click: the hands swap at 0.9 s, the player's animator resumes
        // with attackBack at 2.1 s, the hands swap back at 2.8 s, and by 5 s the player stands on
        // the target.
        Frames(0.7f);
        Assert.True(hand.activeInHierarchy && !upper.activeInHierarchy);
        Frames(1.2f);
        Assert.Equal("attackBack", anim.state);
        Assert.Equal(1, anim.speed);
        Frames(0.7f);
        Assert.True(upper.activeInHierarchy && !hand.activeInHierarchy);
        Frames(2.2f);
        Assert.Equal(target.transform.position, player.transform.position); // needs DOJump
    }

    /// <summary>
    /// One touch down and one lift, each on its own frame, make a single tap at the screen centre.
    /// </summary>
    static void Tap()
    {
        Input.Touch(Centre);
        Engine.Frame();
        Input.Lift();
        Engine.Frame();
    }

    [Fact]
    public void DoubleTapOnABuildingJumpsThePlayerAboveIt()
    {
        MainCamera();
        Activate(Add<BoxCollider>(At("build", new Vector3(0, 0, 30), "build")));
        var player = Ui<Rigidbody>().gameObject;
        Activate(Add<rayCastRope>(Obj(), r => { r.Player = player; r.MaxDubbleTapTime = 0.5f; }));
        Activate(Add<ImageOnOff>(Obj())).ImgeOn();

        // The first two taps are a second apart, past the 0.5 s limit; the third follows the
        // second within two frames, after which RayChk is cleared and the player lands above the
        // building 2.1 s later.
        Tap();
        Frames(1);
        Tap();
        Assert.True(ImageOnOff.RayChk);
        Tap();
        Assert.False(ImageOnOff.RayChk);
        Frames(2.1f);
        Assert.Equal(new Vector3(0, 15, 30), player.transform.position); // needs DOJump
    }

    [Fact]
    public void FireButtonsShootAndAPunchHitsAfterOneSecond()
    {
        GameObject bullet = Obj("bullet"), flash = Obj("flash"), spawn = At("spawn", new Vector3(1, 2, 3), on: true);
        var cam = Ui<ThirdPersonOrbitCamBasic>().transform;
        cam.eulerAngles = new Vector3(0, 90, 0);
        var player = Obj("player");
        Add<BasicBehaviour>(player, b => b.playerCamera = cam);
        var gun = Activate(Add<bulletSpawn>(player, s =>
        {
            s.bullet = s.BulletForTank = bullet; s.muzzleFlash = flash;
            s.spawnPoint = s.muzzleFlashSpawn = spawn.transform; s.firesound = Activate(Add<AudioSource>(Obj(), a => a.enabled = false)); s.gun = Obj();
        }));
        var cube = Obj();
        var box = Add<BoxCollider>(cube, c => { c.isTrigger = true; c.enabled = false; });
        Activate(Add<nemyKillByPunch>(cube, k => { k.bullet = bullet; k.bulletSpawn = spawn.transform; k.punchPosition = Ui<Text>().transform; k.punchcube = cube; }));
        var fists = Ui<Animator>();
        var p = Activate(Add<punch>(Obj(), s => { s.player = new[] { Obj(), fists.gameObject }; s.cubes = new[] { null, box }; }));
        var enemy = Activate(Add<BoxCollider>(At("enemy", new Vector3(0, 0, 0.5f), "HitBox")));
        Frames(0.1f);
        // After a tenth of a second the player has turned to the camera's yaw of 90°.
        Assert.Equal(90, player.transform.eulerAngles.y, 3);

        gun.bulletFireOnDown();
        Assert.True(gun.firesound.enabled && gun.firesound.isPlaying);
        // Counts include the templates, so one press made two bullets and one muzzle flash.
        Assert.Equal(3, Count("bullet"));
        Assert.Equal(2, Count("flash"));
        Frames(0.6f);
        // The flash clone is gone within 0.6 s.
        Assert.Equal(1, Count("flash"));

        p.punchFun();
        Assert.True(fists.GetBool("punch"));
        // No bullet 0.9 s after the punch, one by 1.1 s, sent from the spawn point toward the
        // enemy.
        Frames(0.9f);
        Assert.Equal(3, Count("bullet"));
        Frames(0.2f);
        Assert.Equal(4, Count("bullet"));
        Assert.Equal((enemy.transform.position - spawn.transform.position).normalized, Engine.Objects.Last(g => g.name == "bullet").transform.forward);
        Frames(1);
        // The punch box ends disabled a second later.
        Assert.False(box.enabled);
    }

    [Fact]
    public void TankChasesAndShootsThenFallsAfterTwentyHitsAndBoardFallsToo()
    {
        Activate(Add<JumpansSpeedControll>(Obj(), j => j.money = Ui<Text>()));
        var player = Activate(Add<BoxCollider>(At("player", Vector3.zero, "Player"))).gameObject;
        var tank = Add<BoxCollider>(At("tank", new Vector3(0, 0, 20), "tank")).gameObject;
        // The trigger sphere of radius 10 is the tank's range.
        var range = Add<SphereCollider>(tank, c => { c.isTrigger = true; c.radius = 10; });
        var nav = Add<NavMeshAgent>(tank);
        GameObject shell = Obj("shell"), flame1 = Obj(), flame2 = Obj();
        Add<bulletSpawn1>(tank, s =>
        {
            s.bullet = shell; s.spawnPoint = s.spawnPoint1 = tank.transform;
            s.firesound = Ui<AudioSource>(); s.player = new[] { player }; s.tankBarrel = Obj(); s.fireDelay = 1;
        });
        var life = Activate(Add<tankDeath>(tank, d => { d.flame1 = flame1; d.flame2 = flame2; d.tankHealthImage = Ui<Image>(); }));
        Frames(0.5f);
        // At z = 12 the player is 8 units from the tank, inside its range.
        player.transform.position = new Vector3(0, 0, 12);
        Frames(1.1f);
        // Within 1.1 s two shells join the template, and the tank has moved toward the player.
        Assert.Equal(3, Count("shell"));
        Assert.True(tank.transform.position.z < 17);

        Hits(tank.transform, "bullet", 10, true);
        Assert.True(flame1.activeInHierarchy);
        // Each hit takes a twentieth of the bar: 10 hits leave 0.5 and light the first flame, 20
        // empty it, stop the agent and disable the range sphere.
        Assert.Equal(0.5f, life.tankHealthImage.fillAmount);
        Hits(tank.transform, "bullet", 10, true);
        Assert.True(flame2.activeInHierarchy && nav.isStopped && !range.enabled);
        Assert.Equal(0, life.tankHealthImage.fillAmount);
        Hits(tank.transform, "bullet", 2, true);
        Assert.Equal(130, PlayerPrefs.GetInt("money"));
        // The dead tank fires no more shells and is destroyed within about 4.1 s; Assert.False
        // relies on Unity's destroyed-object check.
        int shells = Count("shell");
        Frames(3);
        Assert.Equal(shells, Count("shell"));
        Frames(1.1f);
        Assert.False(tank);

        var board = Activate(Add<shootingPointSc>(Trigger(new Vector3(50, 0, 0)), b => { b.fillBar = Ui<Image>(); b.anim = Ui<Animator>(); }));
        Hits(board, "shootPoint", 5);
        // Five hits take the board from 1 to 0.75, 0.05 a hit, so 20 hits reach 0 and set Death;
        // the board is destroyed 3.1 s later.
        Assert.Equal(0.75f, board.fillBar.fillAmount);
        Hits(board, "shootPoint", 15);
        Assert.True(board.anim.GetBool("Death"));
        Frames(3.1f);
        Assert.False(board);
    }

    /// <summary>
    /// Builds an inactive tagged mover with a box collider and a speed-10 agent, lets more add
    /// components, then activates it so all its components start together.
    /// </summary>
    static GameObject Walker(Vector3 p, string tag, bool trigger, System.Action<GameObject> more)
    {
        var g = At("walker", p, tag);
        Add<BoxCollider>(g, c => c.isTrigger = trigger);
        Add<NavMeshAgent>(g, n => n.speed = 10);
        more(g);
        g.SetActive(true);
        return g;
    }

    /// <summary>
    /// The civilian's only waypoint is itself, and its death script gets the optional panel and a
    /// text to write to.
    /// </summary>
    static GameObject Civilian(Vector3 p, GameObject panel = null) => Walker(p, null, true, g =>
    {
        Add<AudioSource>(g, a => a.enabled = false);
        Add<Animator>(g);
        Add<death>(g, d => { d.nav = g.GetComponent<NavMeshAgent>(); d.wayPoints = new[] { g }; d.deathPanel = panel; d.textWritten = Ui<Text>(); });
    });

    [Fact]
    public void PatrolCarDrivesToItsNextWaypointRunningOverACivilian()
    {
        var points = new[] { Trigger(new Vector3(0, 0, 10), "point"), Trigger(new Vector3(0, 0, 20), "point") };
        // Trigger left the waypoints inactive, so each is activated here.
        foreach (GameObject w in points) Activate(w.transform);
        var car = Walker(Vector3.zero, "car", false, g => Add<carOffSc>(g, c => { c.nav = g.GetComponent<NavMeshAgent>(); c.wayPoints = points; c.flame = Obj(); }));
        var civ = Civilian(new Vector3(0, 0, 5));

        // At speed 10, 5.5 s covers the 20 units out to the last waypoint and the 10 back to the
        // first, with the civilian at z = 5 on the way.
        Frames(5.5f);
        Assert.Equal(points[0].transform.position, car.transform.position); // loops from the last one
        Assert.True(civ.GetComponent<Animator>().GetBool("death") && civ.GetComponent<NavMeshAgent>().isStopped);
    }

    [Fact]
    public void PunchedCivilianEndsTheGame()
    {
        Game();
        GameObject panel = Obj();
        var civ = Civilian(Vector3.zero, panel);
        // One punchBox arrival kills the civilian: the panel and its text show at once, and game
        // over follows between 2.9 and 3.1 s later.
        Hits(civ.transform, "punchBox", 1);
        Assert.True(panel.activeInHierarchy);
        Assert.Equal("you killed a civilian", civ.GetComponent<death>().textWritten.text);
        Frames(2.9f);
        Assert.False(Over);
        Frames(0.2f);
        Assert.True(Over);
    }

    [Fact]
    public void GrabbedCarIsCarriedThenThrownAlongThePlayersFacing()
    {
        var player = Obj("player");
        player.transform.eulerAngles = new Vector3(0, 90, 0);
        // A 4-unit trigger box around the player is the grab range, reaching the car at z = 1.
        Add<BoxCollider>(player, c => { c.isTrigger = true; c.size = new Vector3(4, 4, 4); });
        var thrower = Activate(Add<carThrowSc>(player, t => { t.player = player.transform; t.playerAnim = Ui<Animator>(); t.circleMagnet = Obj(); t.PowerLine = Obj(); }));
        var car = Walker(new Vector3(0, 0, 1), "car", false, g => Add<Rigidbody>(g));
        Frames(0.1f);
        // Entering the grab range disables the car's agent.
        Assert.False(car.GetComponent<NavMeshAgent>().enabled);

        thrower.Throw();
        Frames(0.6f);
        Assert.True(thrower.circleMagnet.activeInHierarchy);
        // For the first 0.6 s the car is held at the player's position with the magnet shown.
        Assert.Equal(Vector3.zero, car.transform.position);
        Frames(1.1f);
        Assert.True(thrower.PowerLine.activeInHierarchy);
        // By 1.7 s it is more than 100 units along +x, the direction a 90° yaw faces.
        Assert.True(car.transform.position.x > 100);

        // A car without an agent is released to physics and gravity too.
        var box = At("box", Vector3.zero, "car");
        Add<BoxCollider>(box);
        var body = Add<Rigidbody>(box);
        box.SetActive(true);
        Frames(0.1f);
        thrower.Throw();
        Frames(1.7f);
        // The agentless box is carried as far and has gravity switched on.
        Assert.True(box.transform.position.x > 100 && body.useGravity);
    }
}
