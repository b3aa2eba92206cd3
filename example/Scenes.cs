/*
 * Builds the objects of each scene when Engine loads it, standing in for scene files. Register
 * maps names to builders. Stage01 and Credit first make prefab templates and keep the shared ones
 * in static fields; the Shuriken, Octo and Sword helpers then wire those fields into each enemy,
 * so the fields must be set before any helper runs. Solid, Effect, Sound and PlayerBullet give
 * objects their components, tag and scale. Templates from Engine.Template stay out of the running
 * scene, while other objects join it as they are made.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in place of Unity's scene files, in their plainest form: the names,
/// tags, components and Inspector values that the scripts look up, with blank placeholder sprites.
/// Prefab templates are the engine stand-in's templates.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These are templates shared by the enemy helpers and the boss. Stage01 fills them all before
    /// calling Shuriken, Octo or Sword, while Credit refills only explosion and hitSound.
    /// </summary>
    private static GameObject explosion;
    private static GameObject hitSound;
    private static GameObject powerUp;
    private static GameObject warning;
    private static GameObject enemyShot;
    private static GameObject cloud;
    private static GameObject safeEnemy1;
    private static GameObject safeEnemy2;
    private static GameObject safeEnemy3;

    /// <summary>
    /// Registers a builder for each scene name that the scripts load.
    /// </summary>
    public static void Register()
    {
        // Each builder runs inside Engine.Load after the old scene is unloaded. The menu and
        // tutorial scenes are each one object carrying its script.
        Engine.AddScene("Title", () => new GameObject("Title").AddComponent<Title>());
        Engine.AddScene("Tuto1", () => new GameObject("Tuto1").AddComponent<Tuto1>());
        Engine.AddScene("Tuto2", () => new GameObject("Tuto2").AddComponent<Tuto2>());
        Engine.AddScene("Tuto3", () => new GameObject("Tuto3").AddComponent<Tuto3>());
        Engine.AddScene("Clear", () => Result<Clear>("Clear"));
        Engine.AddScene("GameOver", () => Result<GameOver>("GameOver"));
        Engine.AddScene("Stage_01", Stage01);
        Engine.AddScene("Credit", Credit);
    }

    private static void Result<T>(string name) where T : MonoBehaviour, new()
    {
        new GameObject(name).AddComponent<T>();
        new GameObject("Score").AddComponent<Text>().gameObject.AddComponent<ResultScore>();
    }

    private static void Stage01()
    {
        GameObject background = new GameObject("Background");
        background.AddComponent<SpriteRenderer>();
        background.AddComponent<MapScroll>().scrollSpeed = 1;

        // The templates come first because the helpers and the player fields below read them.
        // Explosion and HitSound are shared by every enemy, the player, the bomb and the boss.
        explosion = Effect<ExplosionControl>(Engine.Template("Explosion")).gameObject;
        hitSound = Sound("HitSound");
        // PowerUp and the other templates made with false get no Rigidbody2D, so Engine never
        // moves them by velocity.
        powerUp = Solid<PowerUp>(Engine.Template("PowerUp"), "PowerUp", 0.5f, false).gameObject;
        powerUp.GetComponent<PowerUp>().Speed = 1;
        warning = Effect<DestroyThis>(Engine.Template("Warning")).gameObject;
        enemyShot = Solid<EnemyBulletControl>(Engine.Template("EnemyBullet"), "EnemyBullet", 0.3f, true).gameObject;
        enemyShot.GetComponent<EnemyBulletControl>().speed = 4;
        cloud = Solid<EMPCloudControll>(Engine.Template("EMPCloud"), "EMP", 1.2f, true).gameObject;
        cloud.GetComponent<EMPCloudControll>().speed = 2;
        safeEnemy1 = SafeEnemy("SafeEnemy1");
        safeEnemy2 = SafeEnemy("SafeEnemy2");
        safeEnemy3 = SafeEnemy("SafeEnemy3");

        // The player's box is 0.6 wide, so it touches a 0.3 enemy bullet when their centres are
        // less than 0.45 apart on both axes, since Overlap compares twice the gap with the sum of
        // the sizes.
        PlayerControl player = Solid<PlayerControl>(new GameObject("Player"), "Player", 0.6f, true);
        player.transform.position = new Vector3(0, -3.5f, 0);
        player.gameObject.AddComponent<AudioSource>();
        player.speed = 5;
        player.Cannonlange = 0.4f;
        player.CannonNum = 1;
        player.PlayerHP = 3;
        player.BombCooldownMax = 6;
        player.DrillCountMax = 30;
        player.powerUpSound = new AudioClip { name = "PowerUp" };
        player.playerBulletPrefab = PlayerBullet<PlayerBulletControl>("PlayerBullet");
        player.playerBulletPrefab.GetComponent<PlayerBulletControl>().speed = 10;
        player.Shotsound = Sound("ShotSound");
        player.Hitsound = hitSound;
        player.explosionPrefab = explosion;
        BombControl bomb = Solid<BombControl>(Engine.Template("Bomb"), "Bomb", 1, false);
        bomb.Hitsound = hitSound;
        player.BombPrefab = bomb.gameObject;
        AnchorDrill drill = Solid<AnchorDrill>(Engine.Template("AnchorDrill"), "Anchor", 0.5f, true);
        drill.speed = 8;
        player.AnchorDrill = drill.gameObject;
        SwordCannonControl swordCannon = Effect<SwordCannonControl>(Engine.Template("SwordCannon"));
        swordCannon.DestroyCount = 10;
        swordCannon.Sword1 = PlayerBullet<SwordBarrelControl>("Sword");
        swordCannon.Sword1.GetComponent<SwordBarrelControl>().speed = 8;
        // Both barrels fire the same Sword template.
        swordCannon.Sword2 = swordCannon.Sword1;
        player.SwordCannonPrefab = swordCannon.gameObject;
        // The shield carries the same "Player" tag as the player and a 1.5 box.
        ShuriShiledControl shield = Solid<ShuriShiledControl>(Engine.Template("ShuriShield"), "Player", 1.5f, false);
        shield.DestroyCount = 10;
        player.ShuriShiledPrefab = shield.gameObject;
        player.EMPRing = Solid<EMPringControl>(Engine.Template("EMPRing"), "EMPRing", 1, false).gameObject;

        new GameObject("Score").AddComponent<Text>().gameObject.AddComponent<ScoreControl>();
        new GameObject("Time").AddComponent<Text>().gameObject.AddComponent<Timecheck>();
        for (int i = 1; i <= 3; i++)
        {
            GameObject heart = new GameObject("Heart" + i);
            // The hearts sit at x -6.4, -5.8 and -5.2 (-7 + 0.6 i) at y 4.5, and each gets an
            // Hpcheck equal to its index, 1 to 3.
            heart.transform.position = new Vector3(-7 + 0.6f * i, 4.5f, 0);
            heart.AddComponent<SpriteRenderer>();
            heart.AddComponent<lifecontroll>().Hpcheck = i;
        }
        new GameObject("DrillGauge").AddComponent<Slider>().gameObject.AddComponent<DrillGauge>();
        GameObject notice = new GameObject("BombNotice");
        notice.transform.position = new Vector3(6, -4.5f, 0);
        notice.AddComponent<SpriteRenderer>();
        notice.AddComponent<BombNoticeControl>();
        // GrazeZone has no tag and a 2 by 2 box, so it overlaps a 0.3 enemy bullet when their
        // centres are less than 1.15 apart on both axes.
        GameObject graze = new GameObject("GrazeZone");
        graze.transform.localScale = new Vector3(2, 2, 1);
        graze.AddComponent<BoxCollider2D>();
        graze.AddComponent<AudioSource>();
        graze.AddComponent<GrazeControl>();
        // The fade starts at alpha 0, so Print shows "Fade alpha 0.00" until its script changes
        // it.
        Fade<CuttenControl>();
        Area();

        // The enemies start above the play area, at y 7 to 11, and SwordSide starts beyond its
        // left side at x -10. The itemFlag of ShurikenItem is set on the script that the helper
        // returns.
        Shuriken(Place("Shuriken", -3, 7), 3, false);
        Shuriken(Place("ShurikenItem", 3, 9), 3, false).itemFlag = true;
        Shuriken(Place("ShurikenSP", 0, 11), 5, true);
        Octo(Place("Octo", -5, 8));
        Sword(Place("Sword", 5, 10), true);
        SwordEnemyControl side = Sword(Place("SwordSide", -10, 2), true);
        side.left = true;
        // The 90 degree turn about z does not change the trigger box, because Overlap reads only
        // position and scale.
        side.transform.rotation = Quaternion.AngleAxis(90, new Vector3(0, 0, 1));

        Boss();
    }

    /// <summary>
    /// The music that BossApearControl mutes at 90 s, the boss waiting inactive in "Bossroom", its
    /// HP bar inactive in "Canvas", and the three warp points of its pattern 2.
    /// </summary>
    private static void Boss()
    {
        GameObject music = new GameObject("StageBGM");
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "Stage" };
        BossApearControl appear = music.AddComponent<BossApearControl>();
        appear.Bosswarning = Effect<WarningFlash>(Engine.Template("BossWarning")).gameObject;
        appear.BossBGM = Engine.Template("BossBGM");
        appear.BossBGM.AddComponent<AudioSource>();
        appear.BossBGM.AddComponent<BGMControl>();

        GameObject room = new GameObject("Bossroom");
        // The boss is a child of Bossroom at local (0, 3.5) and starts inactive. Until something
        // activates it, Engine sends it no Start, Update or trigger messages, and Engine.Find
        // cannot return it.
        EnemyBossControl boss = Solid<EnemyBossControl>(new GameObject("Boss"), "Boss", 2, true);
        boss.transform.parent = room.transform;
        boss.transform.localPosition = new Vector3(0, 3.5f, 0);
        boss.gameObject.SetActive(false);
        boss.Pattern = 1;
        boss.speed = 2;
        boss.hp = 500;
        boss.shotenemycountMAX = 3;
        boss.bulletcountMax = 1.5f;
        boss.bulletcountMax2 = 2;
        boss.bulletcountMax3 = 1;
        // This SwordEnemy is built with nonbossshot false, unlike the two live Sword enemies.
        boss.SwordEnemy = Sword(Engine.Template("SwordEnemy"), false).gameObject;
        boss.ShuriEnemy = Shuriken(Engine.Template("ShuriEnemy"), 3, false).gameObject;
        boss.Octoenemy = Octo(Engine.Template("Octoenemy")).gameObject;
        // The SP hp values must be set after the helper, which writes its own hp, so swordSP ends
        // with 4 rather than 2 and octoSP with 5 rather than 3.
        SwordEnemyControl swordSP = Sword(Engine.Template("SwordEnemySP"), false);
        swordSP.hp = 4;
        boss.SwordEnemySP = swordSP.gameObject;
        boss.ShuriEnemySP = Shuriken(Engine.Template("ShuriEnemySP"), 5, true).gameObject;
        OctoEnemyControl octoSP = Octo(Engine.Template("OctoenemySP"));
        octoSP.hp = 5;
        boss.OctoenemySP = octoSP.gameObject;
        // The boss's bullets share the EnemyBullet tag, the 0.3 scale and the speed of 4 of the
        // ordinary enemy shot.
        boss.enemyBulletPrefab = Solid<BossBulletControl>(Engine.Template("BossBullet"), "EnemyBullet", 0.3f, true).gameObject;
        boss.enemyBulletPrefab.GetComponent<BossBulletControl>().speed = 4;
        boss.warpsound = Sound("WarpSound");
        boss.Hitsound = hitSound;
        boss.deadse = Sound("DeadSound");
        boss.Warpeffect = Effect<DestroyWarp>(Engine.Template("Warp")).gameObject;
        ExplosingBossControl dead = Effect<ExplosingBossControl>(Engine.Template("DeadBoss"));
        dead.Explosionprefab = explosion;
        dead.ClearBGM = Engine.Template("ClearBGM");
        dead.ClearBGM.AddComponent<AudioSource>();
        boss.Deadboss = dead.gameObject;

        GameObject canvas = new GameObject("Canvas");
        // The HP slider starts inactive under Canvas, so it is neither printed nor found until it
        // is activated.
        GameObject slider = new GameObject("BossHPSlider");
        slider.transform.parent = canvas.transform;
        slider.AddComponent<Slider>();
        slider.AddComponent<BossSliderControl>();
        slider.SetActive(false);

        // The warp points are bare objects with no collider, so they never take part in triggers.
        Place("Pat2bossPositon1", -4, 3);
        Place("Pat2bossPositon2", 0, 3.5f);
        Place("Pat2bossPositon3", 4, 3);
    }

    private static void Credit()
    {
        // Credit rebuilds only the two shared templates its own objects use; the other static
        // fields are not touched here.
        explosion = Effect<ExplosionControl>(Engine.Template("Explosion")).gameObject;
        hitSound = Sound("HitSound");

        // The player has the same box and start point as in Stage01, but no HP, bomb or special
        // weapons.
        CreditPlayerControl player = Solid<CreditPlayerControl>(new GameObject("Player"), "Player", 0.6f, true);
        player.transform.position = new Vector3(0, -3.5f, 0);
        player.speed = 5;
        player.Cannonlange = 0.4f;
        player.CannonNum = 1;
        player.playerBulletPrefab = PlayerBullet<PlayerBulletControl>("PlayerBullet");
        player.playerBulletPrefab.GetComponent<PlayerBulletControl>().speed = 10;
        player.Shotsound = Sound("ShotSound");

        new GameObject("Score").AddComponent<Text>().gameObject.AddComponent<CreditScoreControl>();

        GameObject creditWarning = Effect<DestroyThis>(Engine.Template("Warning")).gameObject;
        GameObject creditItem = Solid<PowerUp>(Engine.Template("PowerUp"), "PowerUp", 0.5f, false).gameObject;
        creditItem.GetComponent<PowerUp>().Speed = 1;
        // The rows are (x, y) for Credit1 to Credit5. Index 1, at (-10, 2), is the one set to left
        // and turned 90 degrees; index 2 carries the item; and index 4, the highest at y 16, is
        // lastcredit.
        float[,] places = { { -3, 7 }, { -10, 2 }, { 3, 10 }, { 1.5f, 13 }, { -1.5f, 16 } };
        for (int i = 0; i < 5; i++)
        {
            CreditEnemyControl credit = Solid<CreditEnemyControl>(Place("Credit" + (i + 1), places[i, 0], places[i, 1]), "Enemy", 1, true);
            credit.hp = 3;
            credit.speed = 1;
            credit.outspeed = 3;
            credit.explosionPrefab = explosion;
            credit.Hitsound = hitSound;
            credit.Warning = creditWarning;
            credit.nonbossshot = true;
            credit.powerUpPrefab = creditItem;
            credit.left = i == 1;
            credit.itemFlag = i == 2;
            credit.lastcredit = i == 4;
            if (credit.left)
            {
                credit.transform.rotation = Quaternion.AngleAxis(90, new Vector3(0, 0, 1));
            }
        }

        Fade<CreditCuttenControl>();
        Area();
    }

    private static GameObject Place(string name, float x, float y)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    /// <summary>
    /// Gives an object a tag, a square scale, a box collider, a sprite, the script, and a
    /// Rigidbody2D when it moves by velocity.
    /// </summary>
    private static T Solid<T>(GameObject obj, string tag, float scale, bool body) where T : Component, new()
    {
        // Scale also sizes the box: BoxCollider2D is 1 by 1 times the scale, so a scale of 0.6
        // gives a 0.6 square, and z stays 1.
        obj.tag = tag;
        obj.transform.localScale = new Vector3(scale, scale, 1);
        if (body)
        {
            obj.AddComponent<Rigidbody2D>();
        }
        obj.AddComponent<BoxCollider2D>();
        obj.AddComponent<SpriteRenderer>();
        // The script is added last and returned so that callers can set its Inspector fields.
        return obj.AddComponent<T>();
    }

    /// <summary>
    /// A sprite with the script that runs it.
    /// </summary>
    private static T Effect<T>(GameObject obj) where T : Component, new()
    {
        // Effects get no collider, so Engine sends them no trigger messages.
        obj.AddComponent<SpriteRenderer>();
        return obj.AddComponent<T>();
    }

    /// <summary>
    /// A sound effect that removes itself after 1 s.
    /// </summary>
    private static GameObject Sound(string name)
    {
        // Each call makes a separate template, so the three SafeEnemy helpers get three CatchSound
        // templates, while HitSound is made once per scene and shared.
        GameObject sound = Engine.Template(name);
        sound.AddComponent<AudioSource>();
        sound.AddComponent<DestroyThis>();
        return sound;
    }

    private static GameObject PlayerBullet<T>(string name) where T : Component, new()
    {
        // Player shots and the sword barrel share the PlayerBullet tag, a 0.3 box and a
        // Rigidbody2D.
        return Solid<T>(Engine.Template(name), "PlayerBullet", 0.3f, true).gameObject;
    }

    private static GameObject SafeEnemy(string tag)
    {
        // The tag is the name itself. Shuriken enemies link to SafeEnemy1, Sword enemies to
        // SafeEnemy2 and Octo enemies to SafeEnemy3.
        SafeEnemyControl helper = Solid<SafeEnemyControl>(Engine.Template(tag), tag, 0.8f, true);
        helper.speed = 3;
        helper.SE = Sound("CatchSound");
        return helper.gameObject;
    }

    /// <summary>
    /// The black screen that fades in, at alpha 0.
    /// </summary>
    private static void Fade<T>() where T : MonoBehaviour, new()
    {
        GameObject fade = new GameObject("Fade");
        fade.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        fade.AddComponent<T>();
    }

    /// <summary>
    /// A box a little larger than the play area, which is y below 5 and x within 6.7.
    /// </summary>
    private static void Area()
    {
        GameObject area = new GameObject("DestroyArea");
        // With the collider's 1 by 1 size, the box is 14.4 by 11. It reaches 7.2 to each side and
        // 5.5 up and down from its centre, about 0.5 beyond the play area in each direction.
        area.transform.localScale = new Vector3(14.4f, 11, 1);
        area.AddComponent<BoxCollider2D>();
        area.AddComponent<DestroyArea>();
    }

    private static EnemyControl Shuriken(GameObject obj, int hp, bool sp)
    {
        // The hp and sp values come from the caller, so the plain, item and SP shuriken differ
        // only in these values and in itemFlag.
        EnemyControl enemy = Solid<EnemyControl>(obj, "Enemy", 1, true);
        enemy.hp = hp;
        enemy.SPenemy = sp;
        enemy.speed = 1;
        enemy.outspeed = 3;
        enemy.cameraSize = 5;
        enemy.shotDelayMax = 1.5f;
        enemy.enemyBulletPrefab = enemyShot;
        enemy.explosionPrefab = explosion;
        enemy.powerUpPrefab = powerUp;
        enemy.Hitsound = hitSound;
        enemy.SafeEnemy = safeEnemy1;
        return enemy;
    }

    private static OctoEnemyControl Octo(GameObject obj)
    {
        OctoEnemyControl enemy = Solid<OctoEnemyControl>(obj, "Enemy", 1, true);
        enemy.hp = 3;
        enemy.speed = 1;
        enemy.outspeed = 3;
        enemy.cameraSize = 5;
        enemy.shotDelayMax = 2;
        enemy.cloudrange = 1.5f;
        // Octo enemies fire the EMP cloud template as their bullet.
        enemy.enemyBulletPrefab = cloud;
        enemy.explosionPrefab = explosion;
        enemy.powerUpPrefab = powerUp;
        enemy.Hitsound = hitSound;
        enemy.SafeEnemy = safeEnemy3;
        return enemy;
    }

    private static SwordEnemyControl Sword(GameObject obj, bool nonbossshot)
    {
        SwordEnemyControl enemy = Solid<SwordEnemyControl>(obj, "Enemy", 1, true);
        enemy.hp = 2;
        enemy.speed = 5;
        enemy.outspeed = 3;
        // Sword enemies get cameraSizex and cameraSizey in place of the single cameraSize of the
        // other two kinds, and they get no bullet template.
        enemy.cameraSizex = 7;
        enemy.cameraSizey = 5;
        enemy.nonbossshot = nonbossshot;
        enemy.Warning = warning;
        enemy.explosionPrefab = explosion;
        enemy.powerUpPrefab = powerUp;
        enemy.Hitsound = hitSound;
        enemy.SafeEnemy = safeEnemy2;
        return enemy;
    }
}
