/*
 * Drives level-play scripts through the simulated engine along one axis. Each test builds inactive
 * objects with World's helpers, fills their fields, and only then activates them. It then moves a
 * tagged box into a trigger (Go runs one frame after the move) or runs a set time, and asserts on
 * activity, PlayerPrefs, animator flags and positions. Each box sits on the x axis, so one number
 * places it and tells which trigger it overlaps.
 */
using ControlFreak2;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

public class LevelFlowTests : World
{
    static Vector3 X(float x) => new Vector3(x, 0, 0);
    /// <summary>
    /// The 0.01 tolerance absorbs float rounding from rotations and frame-by-frame movement.
    /// </summary>
    static bool Near(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 0.01f;
    static GameObject On(GameObject g) { g.SetActive(true); return g; }
    /// <summary>
    /// The single frame after the move is what lets the engine raise trigger and collision events
    /// for the new overlap before the asserts read the result.
    /// </summary>
    static void Go(GameObject g, float x) { g.transform.position = X(x); Engine.Frame(); }

    /// <summary>
    /// The box stays inactive until On or Activate wakes it. trig makes its BoxCollider a trigger,
    /// and parent nests it under another object.
    /// </summary>
    static GameObject Box(float x, string tag = null, bool trig = false, GameObject parent = null)
    {
        var g = Obj("box", parent, tag);
        g.transform.position = X(x);
        Add<BoxCollider>(g, c => c.isTrigger = trig);
        return g;
    }

    /// <summary>
    /// The component's fields are set through set before activation, so its startup already sees
    /// them filled.
    /// </summary>
    static T Zone<T>(float x, System.Action<T> set) where T : Component => Activate(Add(Box(x, trig: true), set));
    /// <summary>
    /// The player starts at x = -50, away from every zone placed here, so no trigger fires until Go
    /// moves it.
    /// </summary>
    static GameObject Player() => On(Box(-50, "Player"));
    static Transform Pt(float x) => Box(x).transform;
    /// <summary>
    /// A spline mover with two waypoints, at x = 0 and x = 10. It is left inactive, so each caller
    /// decides when it starts.
    /// </summary>
    static GameObject Mover() => Add<SWS.splineMove>(Obj(), s => s.waypoints = new[] { Pt(0), Pt(10) }).gameObject;

    [Fact]
    public void HighlighterSavesTheMission()
    {
        var p = Player();
        GameObject manager = Obj(), other = On(Add<MapMarker>(Obj()).gameObject);
        // The highlighter carries its own MapMarker and lists itself next to `other`, so the loop
        // below checks that both lose their activity and their marker.
        var h = Zone<MissionHighliterSc>(10, s => { Add<MapMarker>(s.gameObject); s.MissionId = 2; s.relatedMisManager = manager; s.allHiglighters = new[] { s.gameObject, other }; });
        Go(p, 10);
        Assert.Equal(2, PlayerPrefs.GetInt("missionId"));
        Assert.True(manager.activeSelf);
        // Unity's bool conversion of a component is false once it is destroyed, so a removed
        // marker counts as gone.
        foreach (GameObject g in h.allHiglighters) Assert.False(g.activeSelf || g.GetComponent<MapMarker>());
    }

    [Fact]
    public void WaveCalledNettedNextWaveEmptyGroupsGo()
    {
        var p = Player();
        var net = new GameObject("net");
        Zone<EnemyNetSc>(50, n => n.net = net);
        // Both enemies are active, but their wave parents are inactive, so each enemy only counts
        // once its wave turns on.
        GameObject w1 = Obj(), w2 = Obj(), e1 = On(Box(20, "Enemy", parent: w1)), e2 = On(Box(30, "Enemy", parent: w2));
        Add<EnemiesDelayOn>(w1, d => d.nextPair = w2);
        Add<emptyChildDestroy>(w2);
        var zone = Zone<enemyOn>(10, z => { Add<MapMarker>(z.gameObject); z.enemy = new[] { w1 }; });

        // The player entering the zone at 10 is expected to wake wave one and to switch off the
        // zone together with its marker.
        Go(p, 10);
        Assert.True(w1.activeSelf);
        Assert.False(zone.gameObject.activeSelf || zone.GetComponent<MapMarker>());
        // Netting e1 moves it under "net" and leaves w1 with no children. `!w1` is Unity's
        // destroyed check, so w1 is expected gone and the linked w2 turned on.
        Go(e1, 50);
        Assert.Equal("net", e1.transform.parent.name);
        Assert.True(w2.activeSelf && !w1);
        // Netting the last enemy of w2 empties it, and the emptyChildDestroy on w2 is expected to
        // destroy it.
        Go(e2, 50);
        Assert.False(w2);
    }

    /// <summary>
    /// An inactive parent with two children, so a test can empty it one child at a time.
    /// </summary>
    static GameObject Group() { var g = Obj(); Obj("e", g); Obj("e", g); return g; }

    [Fact]
    public void LastEnemyWinsHostageRunsOnceGoalCompletes()
    {
        Activate(Add<JumpansSpeedControll>(Obj(), j => j.money = Ui<Text>()));
        Activate(Add<GameManager>(Obj(), m =>
        {
            m.pnWait = Ui<Image>().gameObject; m.dailGamePlay = m.dialLevelComplete = Obj();
            m.msnPanel = Add<RectTransform>(Obj()); m.m_text = Ui<Text>();
        }));
        var p = Player();
        var anim = Add<Animator>(p);
        // The player camera starts active and the hostage camera inactive, so the later assert can
        // see them swap.
        GameObject pc = On(Obj()), hc = Obj(), a = Group(), b = Group();
        var hostage = Ui<Animator>();
        var lady = On(Mover());
        Activate(Add<LevelCompeteSc>(a, s => s.players = new[] { p }));
        // The hostage runner is never activated on its own: the next line's Activate turns on b,
        // which wakes both scripts on it.
        Add<hostageRunSc>(b, h => { h.hostgeAnim = hostage; h.lady = lady; });
        Activate(Add<playerWin>(b, w => { w.players = new[] { p }; w.hostage = hostage; w.playerCam = pc; w.hostageCam = hc; }));
        // With both groups still holding two children, one second brings neither the win flag nor
        // the hostage run.
        Frames(1);
        Assert.False(anim.GetBool("win") || hostage.GetBool("run"));

        // Each group drops from two children to one. The asserts below expect this, after about
        // three seconds, to set the win flag, start the hostage run and swap the cameras.
        Object.Destroy(a.transform.GetChild(0).gameObject);
        Object.Destroy(b.transform.GetChild(0).gameObject);
        Frames(3.1f);
        Assert.True(anim.GetBool("win") && hostage.GetBool("run") && LevelCompeteSc.winChk);
        Assert.True(hc.activeSelf && !pc.activeSelf);
        // The lady was already moving along her 0-to-10 spline, and the assert expects her past
        // its midpoint.
        Assert.True(lady.transform.position.x > 5);
        // The coins rise from 100 here, to 300 after 2.1 more seconds, and to 400 once the goal
        // trigger is reached.
        Assert.Equal(100, PlayerPrefs.GetInt("money"));
        Frames(2.1f);
        Assert.Equal(300, PlayerPrefs.GetInt("money"));

        var goal = Ui<Animator>();
        var mesh = Add<MeshRenderer>(goal.gameObject);
        // The goal trigger is a child of the object holding the animator and mesh. Reaching it is
        // expected to disable both and add 100 coins.
        Activate(Add<LevelComplete>(Box(10, trig: true, parent: goal.gameObject)));
        Go(p, 10);
        Assert.False(goal.enabled || mesh.enabled);
        Assert.Equal(400, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void GirlSpeaksCatGoesToThePlayersCage()
    {
        var p = Player();
        // The arrays run in parallel: p sits at index 1 of players, so index 1 of the cages and of
        // the cats is expected to turn on, and index 0 to stay off.
        GameObject[] players = { Obj(), p }, cages = { Obj(), Obj() }, cats = { Obj(), Obj() };
        var girl = Zone<girlInfoMsg>(10, g => { g.textPanel = Add<Image>(Obj()); g.msgText = Ui<Text>(); g.msg = "Hi"; g.Players = players; g.cages = cages; });
        var cat = Zone<catSc>(20, c => { Add<MapMarker>(c.gameObject); c.cat = Obj(); c.Players = players; c.cats = cats; });
        Go(p, 10);
        Assert.True(girl.textPanel.gameObject.activeSelf && cages[1].activeSelf && !cages[0].activeSelf);
        Assert.Equal("Hi", girl.msgText.text);
        Go(p, 20);
        Assert.True(cats[1].activeSelf && !cats[0].activeSelf);
        // After the pick the zone is expected to destroy its cat object, switch itself off and
        // drop its marker.
        Assert.False(cat.cat || cat.gameObject.activeSelf || cat.GetComponent<MapMarker>());
    }

    [Fact]
    public void AxesTurnCameraInLimitsMoveObjectButtonAnimates()
    {
        var cam = Add<camerRotate2>(Obj()).transform;
        // The starting yaw is 90. One second at full FMove brings it to 110, and the limits show
        // later.
        cam.eulerAngles = new Vector3(0, 90, 0);
        On(cam.gameObject);
        var mover = Activate(Add<objMOve>(Obj())).transform;
        var body = Obj();
        body.transform.eulerAngles = new Vector3(0, 0, 90);
        var head = Obj();
        head.transform.eulerAngles = new Vector3(0, 90, 0);
        Activate(Add<charactorRotaion>(body, r => { r.PlayerT = body; r.CameraRoat = head; }));
        CF2Input.SetAxis("FMove", 1);
        CF2Input.SetAxis("FUD", -1);
        Frames(1);
        Assert.Equal(110, cam.eulerAngles.y, 1);
        Vector3 at = mover.position;
        // One second at FMove 1 and FUD -1 is expected to carry the mover to (-20, -20, 0). At
        // FMove 0.4 with FUD 0 it is expected not to move.
        Assert.True(Near(new Vector3(-20, -20, 0), at));
        Assert.True(Near(Vector3.right, body.transform.forward) && Near(Vector3.forward, body.transform.up)); // camera's yaw, own roll

        CF2Input.SetAxis("FMove", 0.4f);
        CF2Input.SetAxis("FUD", 0);
        Frames(2);
        Assert.InRange(cam.eulerAngles.y, 130, 131);
        Assert.Equal(at, mover.position);
        CF2Input.SetAxis("FMove", -1);
        // Five seconds at full negative input would carry the yaw far below 50, so the 49–50 range
        // shows a lower clamp.
        Frames(5);
        Assert.InRange(cam.eulerAngles.y, 49, 50);

        var btn = Obj();
        // The button's 2D trigger is entered by the "short" bar at x = 0, which sets "inc". Moving
        // the bar to x = 5 is expected to flip the flags to "dec".
        Add<BoxCollider2D>(btn, c => c.isTrigger = true);
        var anim = Add<Animator>(btn);
        Activate(Add<BtnsAnimatonSc>(btn));
        var bar = Obj(tag: "short");
        Add<BoxCollider2D>(bar);
        Go(On(bar), 0);
        Assert.True(anim.GetBool("inc") && !anim.GetBool("dec"));
        Go(bar, 5);
        Assert.True(!anim.GetBool("inc") && anim.GetBool("dec"));
    }

    [Fact]
    public void PathDemosWaitForKeys()
    {
        // Both demos sit on spline movers and are expected to wait, showing only the welcome GUI
        // text, until UpArrow is pressed.
        var cam = Activate(Add<CameraInputDemo>(Mover())).transform;
        var walker = Mover();
        var anim = Add<Animator>(walker);
        Activate(Add<PathInputDemo>(walker));
        Frames(1);
        Assert.Contains("Welcome to this customized input example", GUI.texts);

        Input.PressKey(KeyCode.UpArrow);
        Input.SetKey("right", true);
        Frames(1);
        // One second holding "right" moves the walker and the camera together to x = 5, a speed of
        // 5 that the animator's "Speed" also shows. Half a second of "left" brings the walker back
        // to 2.5, facing -x.
        Assert.True(Near(X(5), cam.position) && Near(cam.position, walker.transform.position));
        Assert.Empty(GUI.texts);
        Assert.Equal(5, anim.GetFloat("Speed"));
        Input.SetKey("right", false);
        Input.SetKey("left", true);
        Frames(0.5f);
        Assert.Equal(2.5, walker.transform.position.x, 2);
        Assert.True(Near(Vector3.left, walker.transform.forward));
    }

    [Fact]
    public void EventsStopAgentsPushNearBodiesUpAndAway()
    {
        var e = Activate(Add<SWS.EventCollisionTrigger>(Box(0), t => t.myEvent = new UnityEvent()));
        int n = 0;
        // Each raise of the event counts once and pushes with force 10, so n counts how many
        // contacts reached the event.
        e.myEvent.AddListener(() => { n++; e.ApplyForce(10); });
        var near = Box(3, trig: true);
        var agent = Add<NavMeshAgent>(near);
        Add<SWS.navMove>(near);
        var body = Add<Rigidbody>(On(near));
        var far = Add<Rigidbody>(On(Box(20)));
        // A trigger entry and then a rigidbody collision, both at x = 0. n = 2 shows that each
        // kind raises the event.
        Go(On(Box(-20, trig: true)), 0);
        Go(On(Add<Rigidbody>(Box(-30)).gameObject), 0);
        Assert.Equal(2, n);
        // The nearby navMove body at x = 3 is expected to have its agent stopped and disabled and
        // its collider made solid before the push.
        Assert.True(agent.isStopped && !agent.enabled && !near.GetComponent<BoxCollider>().isTrigger);
        // The push goes upward and away from x = 0, so the body at x = 3 gets positive x. The body
        // at 20 is out of reach and stays still.
        Assert.True(body.velocity.y > 0 && body.velocity.x > 0);
        Assert.Equal(Vector3.zero, far.velocity);
    }

    [Fact]
    public void MapRadiusSmallerHalfArrowWorldRotation()
    {
        var rect = Add<RectTransform>(Obj(), r => r.sizeDelta = new Vector2(200, 100));
        var map = Activate(Add<InnerMap>(rect.gameObject));
        // The radius is half the smaller side: 200×100 gives 50, and 60×100 gives 30.
        Assert.Equal(50, map.getMapRadius());
        rect.sizeDelta = new Vector2(60, 100);
        Assert.Equal(30, map.getMapRadius());

        var arrow = Activate(Add<MapArrow>(Add<RectTransform>(Obj("arrow", rect.gameObject)).gameObject));
        rect.rotation = Quaternion.Euler(0, 0, 30);
        arrow.rotate(Quaternion.Euler(0, 0, 45));
        // The parent is turned 30° and the arrow is asked for 45°, so a world z of 45 shows that
        // rotate offsets the parent's turn.
        Assert.Equal(45, arrow.transform.eulerAngles.z, 3);
    }
}
