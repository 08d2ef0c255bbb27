// The engine's part: the scenes that Unity would load from scene files, built in code.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const int PlayerLayer = 8, WallLayer = 9;

    public static void Register()
    {
        Host.Scenes[0] = Menu;
        for (int i = 1; i <= 6; i++)
        {
            Host.Scenes[i] = Level;
        }
    }

    public static void Menu()
    {
        Audio();
        GameObject label = Label("Label", null);
        Slider slider = Make("Slider", 0f, 0f).AddComponent<Slider>();
        slider.value = 1f;
        slider.gameObject.AddComponent<Dif_Slider_cript>().GOText = label;
        Make("Main_Menu", 0f, 0f).AddComponent<Main_Menu>().MySlider = slider;
    }

    // Build indices 1 to 6 share this one layout.
    public static void Level()
    {
        Audio();
        GameObject explosion = Effect("Explosion");
        GameObject shell = Template("Shell", "Bullet");
        Bullet_script bullet = shell.AddComponent<Bullet_script>();
        bullet.speed = 8f;
        bullet.DamagePower = 5;
        bullet.explosion = explosion.transform;
        GameObject enemyShell = Template("EnemyShell", "Enemy_Bullet");
        Enemy_Bullet_script enemyBullet = enemyShell.AddComponent<Enemy_Bullet_script>();
        enemyBullet.speed = 5f;
        enemyBullet.DamagePower = 2;
        enemyBullet.explosion = explosion.transform;
        GameObject pickup = Host.Template("LevelUp");
        pickup.AddComponent<CircleCollider2D>();
        LevelUp_script levelUp = pickup.AddComponent<LevelUp_script>();
        levelUp.Effect = Effect("LevelUpEffect").transform;
        levelUp.SecondLevel = new Sprite { name = "Tank2" };

        GameObject hud = Make("ScoreAndHealth", 0f, 0f);
        GameObject score = Make("Score", -10f, 7.5f, hud.transform);
        score.AddComponent<Text>();
        score.AddComponent<Score_Manager>();
        Slider health = Make("Health", 10f, 7.5f, hud.transform).AddComponent<Slider>();
        GameObject pause = Make("PauseMenu", 0f, 0f);
        Pause_Menu_script menu = pause.AddComponent<Pause_Menu_script>();
        menu.GOKill_Text_Set = Label("Kills", pause);
        menu.GOScore_Text_Set = Label("SCORE", pause);
        pause.SetActive(false);
        Player_Canvas_script canvas = Make("Canvas", 0f, 0f).AddComponent<Player_Canvas_script>();
        canvas.ScoreAndHealth = hud;
        canvas.PauseMenu = pause;

        GameObject player = Make("Player", 0f, -5f, null, "Player");
        player.layer = PlayerLayer;
        player.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CircleCollider2D>();
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Tank1" };
        Player_script drive = player.AddComponent<Player_script>();
        drive.speed = 3f;
        drive.bullet = shell;
        drive.delayInSeconds = 0.5f;
        drive.CanShoot = true;
        drive.FirstCall = true;
        drive.FirePoint = Make("FirePoint", 0f, -0.7f, player.transform).transform;
        drive.FirePoint1 = Make("FirePoint1", -0.4f, -0.7f, player.transform).transform;
        drive.FirePoint2 = Make("FirePoint2", 0.4f, -0.7f, player.transform).transform;
        Make("MainCamera", 0f, 0f, player.transform).AddComponent<CameraController>().player = player;
        GameObject endCamera = Make("EndCamera", 0f, 0f);
        endCamera.SetActive(false);
        Player_Health_Manager life = player.AddComponent<Player_Health_Manager>();
        life.HealthLevel = 20f;
        life.enemies = 2;
        life.death_transform = explosion;
        life.end_game_camera = endCamera;
        life.death_panel = Panel("DeathPanel", score);
        life.win_panel = Panel("WinPanel", score);
        life.Health_Level_Slider = health;
        GameObject countdown = Make("Countdown", 0f, 0f);
        Starting_script start = countdown.AddComponent<Starting_script>();
        start.Player = player;
        start.GOCounter = Label("Counter", countdown);
        player.SetActive(false);

        foreach (var (x, y, w, h) in new[] { (0f, 8.5f, 25f, 1f), (0f, -8.5f, 25f, 1f), (-12.5f, 0f, 1f, 16f), (12.5f, 0f, 1f, 16f) })
        {
            GameObject wall = Make("Wall", x, y, null, "Wall");
            wall.layer = WallLayer;
            wall.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
        }

        GameObject small = Enemy("SmallEnemy", -8f, 6f, -90f, 10, 50, explosion);
        Enemy_Small_script smallDrive = small.AddComponent<Enemy_Small_script>();
        smallDrive.speed = 2f;
        smallDrive.WallCheck = Make("WallCheck", 0f, 1f, small.transform).transform;
        smallDrive.WallCheckRadius = 0.3f;
        smallDrive.WhatIsWall = 1 << WallLayer;
        smallDrive.FirePoint = FirePoint("FirePoint", 0f, small);
        smallDrive.CanShoot = true;
        smallDrive.delayInSeconds = 2f;
        smallDrive.enemy_bullet = enemyShell.transform;
        GameObject medium = Enemy("MediumEnemy", 8f, 3f, 90f, 20, 100, explosion);
        Enemy_Medium_script mediumDrive = medium.AddComponent<Enemy_Medium_script>();
        mediumDrive.speed = 1f;
        mediumDrive.WallCheck = Make("WallCheck", 0f, 1f, medium.transform).transform;
        mediumDrive.WallCheckRadius = 0.3f;
        mediumDrive.WhatIsWall = 1 << WallLayer;
        mediumDrive.FirePoint1 = FirePoint("FirePoint1", -0.3f, medium);
        mediumDrive.FirePoint2 = FirePoint("FirePoint2", 0.3f, medium);
        mediumDrive.CanShoot = true;
        mediumDrive.delayInSeconds = 3f;
        mediumDrive.enemy_bullet = enemyShell.transform;

        Box("Box", 0f, -2f, explosion);
        Box_script extra = Box("ExtraBox", -4f, -5f, explosion);
        extra.Extra = true;
        extra.Loot = pickup;

        GameObject mine = Make("LandMine", -4f, -1f, null, "Mine");
        mine.AddComponent<CircleCollider2D>().radius = 0.3f;
        mine.AddComponent<Animator>();
        mine.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.3f);
        Land_Mine_script trap = mine.AddComponent<Land_Mine_script>();
        trap.Scanner = Make("Scanner", 0f, 0f, mine.transform).transform;
        trap.Explosion = explosion.transform;
        trap.Player = player;
        trap.Scan_Radius = 1f;
        trap.DamageRadius = 1.5f;
        trap.timer = 1f;
        trap.DamagePower = 10;
        trap.WhatIsObject = 1 << PlayerLayer;

        GameObject lava = Make("Lava", 5f, -5f, null, "Lava");
        lava.AddComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
        lava.AddComponent<LavaBehaviourScript>().DamagePower = 2;
        GameObject water = Make("Water", 0f, -7f, null, "Water");
        water.AddComponent<BoxCollider2D>().size = new Vector2(3f, 1f);
        water.AddComponent<WaterBehaviorScript>();
    }

    // One AudioManager a scene, with a placeholder clip for each sound that the scripts name.
    public static void Audio()
    {
        string[] names = { "InGameMusic", "MainMenuMusic", "ButtonClick", "Shot", "EnemyShot", "BulletInTank", "BulletColision", "TankExplode", "BoxDestroying", "LevelUp", "FailMusic", "WinMusic" };
        Make("AudioManager", 0f, 0f).AddComponent<AudioManager>().sounds = names.Select(n => new Sound
        {
            name = n,
            clip = new AudioClip { name = n },
            volume = 1f,
            pitch = 1f,
            loop = n == "InGameMusic" || n == "MainMenuMusic"
        }).ToArray();
    }

    public static GameObject Make(string name, float x, float y, Transform parent = null, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, 0f);
        return made;
    }

    static GameObject Label(string name, GameObject parent)
    {
        GameObject label = Make(name, 0f, 0f, parent?.transform);
        label.AddComponent<TextMeshProUGUI>();
        return label;
    }

    static GameObject Panel(string name, GameObject score)
    {
        GameObject panel = Make(name, 0f, 0f);
        Button_Death_Panel buttons = panel.AddComponent<Button_Death_Panel>();
        buttons.GOKill_Text_Set = Label("Kills", panel);
        buttons.GOScore_Text_Set = Label("SCORE", panel);
        buttons.GOCurrent_Score_Get = score;
        panel.SetActive(false);
        return panel;
    }

    static GameObject Effect(string name)
    {
        GameObject effect = Host.Template(name);
        effect.AddComponent<DestroyByTime>().lifetime = 0.5f;
        return effect;
    }

    static GameObject Template(string name, string tag)
    {
        GameObject shell = Host.Template(name);
        shell.tag = tag;
        shell.AddComponent<Rigidbody2D>();
        shell.AddComponent<CircleCollider2D>().radius = 0.1f;
        return shell;
    }

    static GameObject Enemy(string name, float x, float y, float turn, int health, int points, GameObject explosion)
    {
        GameObject enemy = Make(name, x, y, null, "Enemy");
        enemy.transform.rotation = Quaternion.Euler(0f, 0f, turn);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<CircleCollider2D>();
        Enemy_Health_Manager life = enemy.AddComponent<Enemy_Health_Manager>();
        life.HealthLevel = health;
        life.death_transform = explosion;
        life.DeathPoints = points;
        return enemy;
    }

    // Enemy shells fly along their right axis: the fire point turns it to the tank's front.
    static Transform FirePoint(string name, float x, GameObject enemy)
    {
        Transform point = Make(name, x, 0.7f, enemy.transform).transform;
        point.localRotation = Quaternion.Euler(0f, 0f, 90f);
        return point;
    }

    static Box_script Box(string name, float x, float y, GameObject explosion)
    {
        GameObject box = Make(name, x, y, null, "Box");
        box.AddComponent<BoxCollider2D>();
        Box_script script = box.AddComponent<Box_script>();
        script.PIexplosion = explosion;
        return script;
    }
}
