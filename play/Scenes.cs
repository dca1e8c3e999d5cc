/*
 * Builds every scene in code: Register stores each builder under its name in Engine.scenes, and
 * Engine.Load later calls the builder, so Register must run before the first Load or the name
 * lookup throws. The builders share three helpers. Make places a new object, at a local position
 * when a parent is given. Body adds a circle collider, and Set fills private fields by reflection.
 * Objects made with Engine.Prefab are set up like scene objects but stay out of Engine.Live, so
 * they serve only as templates for copying, and Play turns a line's words into menu presses and
 * one engine frame.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The host's part: the scenes that the Unity editor would hold, built in code as shared/JOBS.md lays them
// out, and the menu's buttons. Layers: 8 player, 9 enemy.
public static class Scenes
{
    /// <summary>
    /// The keys are the names that Engine.Load and scene switches look up; registering again
    /// replaces the builder under the same name.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["Game"] = Game;
        Engine.scenes["Boss"] = Boss;
        Engine.scenes["Range"] = Range;
    }

    // One frame: the words are the keys held; restart, home and quit press the menu's buttons.
    public static void Play(ICollection<string> words)
    {
        // Live includes hidden objects, so a hidden menu still takes presses; in Boss and Range,
        // which build no Menu, the words restart, home and quit do nothing here but still reach
        // Frame as held keys.
        var menu = Engine.Live.Select(g => g.GetComponent<Menu>()).FirstOrDefault(m => m != null);
        if (menu != null)
        {
            if (words.Contains("restart")) menu.Restart();
            if (words.Contains("home")) menu.Home();
            if (words.Contains("quit")) menu.quitt();
        }
        Engine.Frame(words.ToArray());
    }

    static void MainMenu()
    {
        Menu();
        // The skins hang under the Skins object at (0, -2), so their local x of -2, 0 and 2 puts
        // them at world (-2, -2), (0, -2) and (2, -2); only the first stays shown.
        var skins = Make("Skins", 0, -2).AddComponent<Change_Sprite>();
        skins.Archers = new[] { Make("Archer1", -2, 0, skins.gameObject), Make("Archer2", 0, 0, skins.gameObject), Make("Archer3", 2, 0, skins.gameObject) };
        skins.Archers[1].SetActive(false);
        skins.Archers[2].SetActive(false);
    }

    static void Game()
    {
        Party(100);
        var arrow = EnemyArrow();
        AddEnemy(Make("Enemy1", 10, 0), 1, arrow);
        AddEnemy(Make("Enemy2", 11, 2), 2, arrow);
        var door = Make("Door", 0, 3);
        door.tag = "kapi";
        door.AddComponent<Animator>();
        // A solid collider, not a trigger, so touching the door sends OnCollisionEnter2D rather
        // than OnTriggerEnter2D.
        Body(door, 0.5f);
        Menu();
    }

    static void Boss()
    {
        var knight = Party(400);
        var boss = Make("Boss", 12.5f, 0);
        boss.layer = 9;
        Body(boss, 1);
        var volleys = boss.AddComponent<BossFirePoint>();
        // Disabled at build: Frame still gives it Awake, but no OnEnable, Start, FixedUpdate or
        // Update until something sets enabled to true.
        volleys.enabled = false;
        // Fills the private fields FirePoint_1 to FirePoint_3 with children at local (-1.2, 1),
        // (-1.2, 0) and (-1.2, -1), which is world (11.3, 1), (11.3, 0) and (11.3, -1) beside the
        // boss.
        for (int i = 1; i <= 3; i++) Set(volleys, $"FirePoint_{i}", Make($"FirePoint_{i}", -1.2f, 2 - i, boss).transform);
        volleys.player = knight.gameObject;
        volleys.Fireball = Engine.Prefab("BossFireball");
        Body(volleys.Fireball, 0.2f, true);
        volleys.Fireball.AddComponent<BossFİreBallMovement>().speed = 6;
        var health = boss.AddComponent<BossScript>();
        health.maxHealth = 100;
        health.canbar = Make("canbar", 0, 1.5f, boss);
        var spawner = boss.AddComponent<BossAttack2>();
        spawner.enabled = false;
        Set(spawner, "spawnPoint", Make("SpawnPoint", 0, 0));
        // The spawned enemy template is a type 1 prefab with its own fresh arrow prefab; its
        // children sit under a prefab root, so they stay out of Engine.Live too.
        Set(spawner, "enemyType1", AddEnemy(Engine.Prefab("Enemy"), 1, EnemyArrow()));
        // Body returns the collider, so .gameObject hands Set the box object itself; the two
        // trigger boxes sit 3 units above and below the boss.
        Set(spawner, "UP", Body(Make("colliderboxUP", 12.5f, 3), 0.5f, true).gameObject);
        Set(spawner, "DOWN", Body(Make("colliderboxDOWN", 12.5f, -3), 0.5f, true).gameObject);
        var controller = Make("BossController", 0, 0).AddComponent<BossScriptMain>();
        controller.Boss = boss;
        controller.Player = knight.gameObject;
    }

    static void Range()
    {
        var player = Make("Player", 0, 0);
        player.tag = "Player";
        player.layer = 8;
        Set(player.AddComponent<movement>(), "moveForce", 4f);
        player.AddComponent<Rigidbody2D>();
        Body(player, 0.5f);
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        var arrow = Engine.Prefab("EnemyArcherArrow");
        arrow.AddComponent<SpriteRenderer>();
        arrow.AddComponent<Rigidbody2D>();
        Body(arrow, 0.2f, true);
        // 1 << 8 is the mask 256, which selects layer 8, the player's, and no other.
        arrow.AddComponent<ArrowEnemyMovement>().playerLayers = 1 << 8;
        var archer = Make("EnemyArcher", 6, 0).AddComponent<ArrowEnemy>();
        // The fire point's local x of -0.8 puts it at world (5.2, 0), on the archer's side facing
        // the player at the origin.
        archer.firePoint = Make("firePoint", -0.8f, 0, archer.gameObject).transform;
        archer.playerLayers = 1 << 8;
        archer.bulletPrefab = arrow;
    }

    // The knight at the origin, and his archer, wizard and healer at their places beside him.
    static hareket Party(int health)
    {
        var knight = Make("Knight", 0, 0);
        knight.tag = "Player";
        knight.layer = 8;
        // Drag 10 makes Engine's physics scale velocity by 1 / (1 + 10 × 0.02) = 1/1.2 each frame,
        // so a dash loses about a sixth of its speed per frame.
        knight.AddComponent<Rigidbody2D>().drag = 10;
        Body(knight, 0.5f);
        var h = knight.AddComponent<hareket>();
        h.anim = knight.AddComponent<Animator>();
        knight.AddComponent<SpriteRenderer>();
        knight.AddComponent<spritesira>();
        h.attackbekleme = 0.5f;
        h.dashbekleme = 1;
        h.speed = 3;
        h.attackRange = 1;
        // 1 << 9 = 512, the mask for layer 9, the enemies.
        h.enemyLayers = 1 << 9;
        h.attackPoint = Make("attackPoint", 1, 0, knight).transform;
        h.attackDamage = 25;
        h.maxHealth = health;
        h.dashforce = 500;
        h.canbar = Make("canbar", 0, 1, knight);

        // One arrow prefab serves both Archer.okPrefab and Arrow.bulletPrefab below; its trigger
        // collider makes its hits arrive as OnTriggerEnter2D.
        var arrow = Engine.Prefab("Arrow");
        arrow.AddComponent<Rigidbody2D>();
        Body(arrow, 0.2f, true);
        var flight = arrow.AddComponent<ArrowSpeed>();
        flight.speed = 500;
        flight.attackDamage = 20;
        var follow = Companion("Archer", knight, -1.5f, 1, 2, "archersprite");
        h.arc = follow.gameObject;
        h.arc.tag = "archer";
        var archer = h.arc.AddComponent<Archer>();
        archer.firePoint = Make("firePoint", 0.5f, 0, h.arc).transform;
        archer.okPrefab = arrow;
        archer.anim = follow.anim;
        archer.enemyLayers = 1 << 9;
        archer.cooldown = 1;
        var shot = h.arc.AddComponent<Arrow>();
        shot.firePoint = archer.firePoint;
        shot.bulletPrefab = arrow;

        follow = Companion("Wizard", knight, -1.5f, -1, 1, "wizardsprite");
        h.wiz = follow.gameObject;
        var wizard = h.wiz.AddComponent<Wizard>();
        wizard.areasprite = Make("Area", 0, -5);
        wizard.areaspriteanim = wizard.areasprite.AddComponent<Animator>();
        Body(wizard.areasprite, 0.5f, true);
        wizard.anim = follow.anim;
        wizard.areacooldown = 2;
        wizard.area = 1.5f;
        wizard.attackDamage = 30;
        var fire = h.wiz.AddComponent<fireball>();
        fire.FireballFirePoint = Make("FireballFirePoint", 0.5f, 0, h.wiz).transform;
        fire.Fireball = Engine.Prefab("Fireball");
        fire.Fireball.tag = "Fireball";
        Body(fire.Fireball, 0.2f, true);
        var ball = fire.Fireball.AddComponent<FireballMovement>();
        ball.speed = 6;
        ball.enemyLayers = 1 << 9;
        ball.attackDamage = 25;
        fire.enemyLayers = 1 << 9;

        follow = Companion("Healer", knight, -2.5f, 0, 3, null);
        h.hea = follow.gameObject;
        var healer = h.hea.AddComponent<Healer>();
        // archer_heal is private, so Set fills it by reflection on Healer's own type; a wrong
        // field name makes GetField return null and the call throw.
        Set(healer, "archer_heal", archer);
        healer.yesillil = follow.anim;
        healer.canalt = 5;
        healer.canust = 11;
        healer.vakitalt = 2;
        healer.vakitust = 4;
        return h;
    }

    // A companion at its place (xx, yy) beside the knight; its animator is on a child tagged spriteTag, if any.
    static companionfollow Companion(string name, GameObject knight, float xx, float yy, int tip, string spriteTag)
    {
        // The companion is a root object, not a child of the knight; with the knight at the
        // origin, its world position equals its offset (xx, yy).
        var g = Make(name, xx, yy);
        Body(g, 0.5f);
        var sprite = g;
        if (spriteTag != null)
        {
            sprite = Make(spriteTag, 0, 0, g);
            sprite.tag = spriteTag;
        }
        var follow = g.AddComponent<companionfollow>();
        follow.anim = sprite.AddComponent<Animator>();
        follow.player = knight;
        follow.xx = xx;
        follow.yy = yy;
        follow.companiontip = tip;
        follow.takipmesafesi = 0.1f;
        follow.takipetmespeed = 3.5f;
        follow.yakinlikmesafesi = 3;
        return follow;
    }

    // Makes g an enemy of the given type (1 strikes, 2 shoots arrow).
    static GameObject AddEnemy(GameObject g, int tip, GameObject arrow)
    {
        g.tag = "enemy";
        g.layer = 9;
        g.AddComponent<Rigidbody2D>().drag = 10;
        Body(g, 0.5f);
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<spritesira>();
        var e = g.AddComponent<Enemy>();
        e.enemytip = tip;
        e.sprite1 = Make("sprite1", 0, 0, g);
        e.sprite2 = Make("sprite2", 0, 0, g);
        e.spriteanim = e.sprite1.AddComponent<Animator>();
        e.spriteanim2 = e.sprite2.AddComponent<Animator>();
        e.canbar = Make("canbar", 0, 1, g);
        e.firePoint = Make("firePoint", 0.6f, 0, g).transform;
        e.bulletPrefab = arrow;
        e.enemy1health = 100;
        e.enemy2health = 60;
        e.seeRange = 6;
        e.takipetmespeed = 2;
        e.enemydamage = 10;
        e.aimsuresi = 1;
        return g;
    }

    static GameObject EnemyArrow()
    {
        var arrow = Engine.Prefab("EnemyArrow");
        arrow.AddComponent<Rigidbody2D>();
        // Unlike the player's arrows, this collider is solid, so enemy arrow hits arrive as
        // OnCollisionEnter2D; each call makes a separate prefab.
        Body(arrow, 0.2f);
        var flight = arrow.AddComponent<enemyarrow>();
        flight.speed = 400;
        flight.okdamage = 15;
        return arrow;
    }

    static void Menu()
    {
        var menu = Make("Menu", 0, 5);
        menu.AddComponent<AudioSource>();
        menu.AddComponent<Menu>();
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        var g = new GameObject(name);
        // SetParent keeps the local position rather than the world one, and localPosition is then
        // set, so x and y are relative to the parent; a null parent leaves g a root at world (x,
        // y).
        g.transform.SetParent(parent?.transform, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static Collider2D Body(GameObject g, float radius, bool trigger = false)
    {
        var c = g.AddComponent<Collider2D>();
        c.radius = radius;
        // isTrigger decides whether Engine.Physics sends trigger or collision enter messages when
        // this circle meets another.
        c.isTrigger = trigger;
        return c;
    }

    // Sets a private [SerializeField] field, as the inspector does.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
