// The scenes "menu" and "a", as the game's scene files would hold them, and what the screen shows.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    public static MenuControl menu;
    public static GAmeManager manager;
    public static PlayerControl player;
    public static Girl1Control enemy;
    public static GameObject intro;
    public static Transform playerShadow;
    public static Transform enemyShadow;

    public static void Register()
    {
        // Layers 8 and 9 must match the layer numbers given to Fighter below; "nohit" is the layer
        // a knocked-down fighter sits on, and LayerMask.NameToLayer finds all three by these
        // names.
        Engine.Layers[8] = "player";
        Engine.Layers[9] = "enemy";
        Engine.Layers[10] = "nohit";
        // The menu control is kept in a field so that Click can call Play on it.
        Engine.Scenes["menu"] = () => menu = new GameObject("menu").AddComponent<MenuControl>();
        Engine.Scenes["a"] = BuildFight;
    }

    static void BuildFight()
    {
        GameObject ground = new GameObject("ground") { tag = "ground" };
        // Ground top is at y 0 (-0.5 + 1/2), and it spans x -10 to 10.
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);

        // Event names are matched to methods of the receiving control, and the two lists spell
        // them differently (ChangIsAttack against ChangeIsAttack), so each list must keep its own
        // control's spelling. Every event time stays below its clip length.
        player = Fighter("player", -3, 8, Clip("attack1", 0.5f, "CheckAttack", 0.2f, "ChangIsAttack", 0.3f, "OutAttack", 0.45f),
            Clip("attack2", 0.5f, "CheckAttack", 0.2f, "ChangIsAttack", 0.3f, "OutAttack", 0.45f),
            Clip("attack3", 0.5f, "CheckAttack", 0.2f, "OutAttack", 0.45f), Clip("jumpattack", 0.5f, "CheckAttack", 0.2f, "OutAttack", 0.45f),
            Clip("shitattack", 0.5f, "CheckAttack", 0.2f, "OutAttack", 0.45f), Clip("hit", 0.5f, "OutHit", 0.4f),
            Clip("standup", 0.7f, "OutHit", 0.6f), Clip("jump", 1), Clip("shit", 1), Clip("shitshield", 1)).AddComponent<PlayerControl>();
        player._hightJump = new Vector2(0, 8);
        enemy = Fighter("enemy", 3, 9, Clip("attack1", 0.6f, "CheckAttack", 0.25f, "ChangeIsAttack", 0.35f, "CallAniOutAttack", 0.5f),
            Clip("attack2", 0.6f, "CheckAttack", 0.25f, "ChangeIsAttack", 0.35f, "CallAniOutAttack", 0.5f),
            Clip("attack3", 0.6f, "CheckAttack", 0.25f, "ChangeIsAttack", 0.35f, "CallAniOutAttack", 0.5f),
            Clip("shitattack", 0.6f, "ChangIsShitT", 0.05f, "CheckAttack", 0.25f, "ChangIsShitF", 0.4f, "CallAniOutAttack", 0.5f),
            Clip("hit", 0.5f, "CallAniOutHit", 0.4f), Clip("standup", 0.7f, "CallAniOutHit", 0.6f),
            Clip("shield", 0.6f, "CallAniOutShield", 0.5f), Clip("shitshield", 0.6f, "CallAniOutShield", 0.5f)).AddComponent<Girl1Control>();
        // Turned 180° about y so the enemy faces the player; Tar, one unit ahead in local x, then
        // lies on the world left.
        enemy.transform.eulerAngles = new Vector3(0, 180, 0);
        // The same parts on both fighters: animator, body, bars, and the reach from Ori to Tar.
        foreach (dynamic control in new MonoBehaviour[] { player, enemy })
        {
            GameObject o = control.gameObject;
            // Both fighters stay disabled so neither acts during the intro; the tests expect them
            // enabled once it ends.
            control.enabled = false;
            control._ani = o.GetComponent<Animator>();
            control._rig = o.GetComponent<Rigidbody2D>();
            control.hpBar = new GameObject(o.name + " hp").AddComponent<UISprite>();
            control.manaBar = new GameObject(o.name + " mana").AddComponent<UISprite>();
            // Ori sits at the body's centre and Tar one unit ahead of it, so the reach is 1.
            control.Ori = Child(o, "Ori", 0);
            control.Tar = Child(o, "Tar", 1);
        }
        playerShadow = Shadow(player.transform);
        enemyShadow = Shadow(enemy.transform);

        intro = new GameObject("intro");
        Animator introAnimator = intro.AddComponent<Animator>();
        // Events at 0.5, 1.5 and 2.5 s all fall within the 3 s clip.
        introAnimator.clips.Add(Clip("intro", 3, "opensound", 0.5f, "OpenFight", 1.5f, "Finish", 2.5f));
        introAnimator.Play("intro", 0, 0);
        intro.AddComponent<StartControl>();

        manager = new GameObject("GAmeManager").AddComponent<GAmeManager>();
        // The overlays start hidden; Click allows Replay and Home only while PanelOver is active.
        manager.PanelOver = Hidden("PanelOver");
        manager.KO = Hidden("KO");
        manager.wintext = Hidden("wintext");
        manager.losetext = Hidden("losetext");
        manager.pl = player;
        manager.en = enemy;

        AudioControl audio = new GameObject("AudioControl").AddComponent<AudioControl>();
        audio.source = audio.gameObject.AddComponent<AudioSource>();
        // The tests look for these names as "sound <name>".
        audio.clips = new[] { "hit", "fight", "attack", "attack2", "ko" }.Select(n => new AudioClip { name = n }).ToArray();
    }

    // A fighter on the ground with its clips; idle, run, shield, hitfinal have no events.
    static GameObject Fighter(string name, float x, int layer, params AnimationClip[] clips)
    {
        GameObject o = new GameObject(name) { layer = layer };
        o.transform.position = new Vector3(x, 0, 0);
        Animator animator = o.AddComponent<Animator>();
        animator.clips.AddRange(clips);
        animator.clips.AddRange(new[] { "idle", "run", "shield", "hitfinal" }.Select(n => Clip(n, 1)));
        animator.Play("idle", 0, 0);
        o.AddComponent<Rigidbody2D>().gravityScale = 2;
        BoxCollider2D box = o.AddComponent<BoxCollider2D>();
        // With a height of 1.8 and an offset of 0.9 the box's bottom is at the transform's y, so a
        // fighter standing on the ground has y exactly 0.
        box.size = new Vector2(0.8f, 1.8f);
        box.offset = new Vector2(0, 0.9f);
        return o;
    }

    // Events are given as pairs: function name, time in seconds.
    static AnimationClip Clip(string name, float length, params object[] events)
    {
        AnimationClip clip = new AnimationClip { name = name, length = length };
        // An odd last element is dropped. Times must be floats (0.5f), because unboxing an int or
        // a double to float throws.
        clip.events = Enumerable.Range(0, events.Length / 2)
            .Select(i => new AnimationEvent { functionName = (string)events[2 * i], time = (float)events[2 * i + 1] }).ToArray();
        return clip;
    }

    static Transform Child(GameObject parent, string name, float ahead)
    {
        Transform t = new GameObject(name).transform;
        t.parent = parent.transform;
        // 0.9 is half the body height, the middle of the box.
        t.localPosition = new Vector3(ahead, 0.9f, 0);
        return t;
    }

    static Transform Shadow(Transform fighter)
    {
        MoveXShadow shadow = new GameObject(fighter.gameObject.name + " shadow").AddComponent<MoveXShadow>();
        shadow.Pa = fighter;
        // The shadow starts under the fighter, just below the ground top.
        shadow.transform.position = new Vector3(fighter.position.x, -0.1f, 0);
        return shadow.transform;
    }

    static GameObject Hidden(string name)
    {
        GameObject o = new GameObject(name);
        o.SetActive(false);
        return o;
    }

    // The buttons: Play in the menu; Replay and Home only on the game-over panel.
    public static string Click(string button)
    {
        // The scene check comes first so that manager is not read in the menu, where no fight may
        // have been built yet.
        bool panel = Engine.Scene == "a" && manager.PanelOver.activeSelf;
        if (button == "Play" && Engine.Scene == "menu")
            menu.Play();
        else if (button == "Replay" && panel)
            manager.rePlay();
        else if (button == "Home" && panel)
            manager.Home();
        else
            return "button " + button + " is not shown";
        return "clicked " + button;
    }

    // What the screen shows.
    public static string Status()
    {
        string line = string.Format("t={0:0.00} {1}", Time.time, Engine.Scene);
        if (Engine.Scene != "a")
            return line;
        line += Show("player", player.gameObject, player._ani, player.hpBar, player.manaBar, playerShadow)
            + Show("enemy", enemy.gameObject, enemy._ani, enemy.hpBar, enemy.manaBar, enemyShadow) + " | shows:";
        foreach (GameObject o in new[] { intro, manager.KO, manager.wintext, manager.losetext, manager.PanelOver })
            if (o.activeSelf)
                line += " " + o.name;
        return line;
    }

    static string Show(string name, GameObject o, Animator animator, UISprite hp, UISprite mana, Transform shadow)
    {
        return string.Format(" | {0} x={1:0.00} y={2:0.00} {3} hp={4:0.00} mana={5:0.00} shadow={6:0.00}",
            name, o.transform.position.x, o.transform.position.y, animator.state, hp.fillAmount, mana.fillAmount, shadow.position.x);
    }
}
