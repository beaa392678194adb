using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: builds two small scenes in code from the game's own classes and plays them
/// through the stand-in's Engine, printing what changed after each step.
/// </summary>
static class Program {

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static void Main() {
        SelectScreen();
        Engine.Reset();
        PlayScene();
    }

    static void SelectScreen() {
        Make("Main Camera", tag: "MainCamera").AddComponent<Camera>().gameObject.AddComponent<AudioSource>();
        PlayerPrefs.SetInt("CurrentCash", 600);
        var screen = Make("Character select", active: false).AddComponent<CharacterSelectionHandler>();
        screen.characters = new[] { Make("Character 1"), Make("Character 2"), Make("Character 3") };
        screen.characterProperties = new GameObject[3];
        for (int i = 0; i < 3; i++) {
            screen.characterProperties[i] = Make("Entry " + (i + 1));
            for (int j = 0; j < 3; j++) Make("Lock panel", screen.characterProperties[i]);
        }
        screen.coins = Make("Coins").AddComponent<Text>().gameObject;
        screen.nextButton = Make("Next button");
        screen.lowCoins = Make("Low coins", active: false);
        screen.levelScreen = Make("Level screen", active: false);
        screen.mainMenu = Make("Main menu", active: false);
        screen.characterPreview = Make("Preview");
        screen.gameObject.SetActive(true);
        Engine.Frame(0.02f);

        screen.OnBuy(1);
        screen.OnButton("NextCharacter");
        screen.OnButton("Next");
        Engine.Frame(0.02f);
        Console.WriteLine($"Select screen: bought character 2, coins {screen.coins.GetComponent<Text>().text}, CharactersUnlocked {PlayerPrefs.GetInt("CharactersUnlocked")}, characterIndex {StaticClass.characterIndex}, level screen open: {screen.levelScreen.activeSelf}");
    }

    static void PlayScene() {
        Make("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        var bars = Make("Bars", tag: "HealthHandler").AddComponent<HealthStaminaHandler>();
        bars.HealthBar = Make("Health").AddComponent<Image>();
        bars.StaminaBar = Make("Stamina").AddComponent<Image>();
        bars.ExpBar = Make("Exp").AddComponent<Image>();
        bars.Stars = Make("Stars").AddComponent<Image>();
        bars.Stars.fillAmount = 0;

        var player = Make("Player").AddComponent<AnimatorPlayerScript>();
        player.gameObject.AddComponent<AudioSource>();
        player.ballParent = Make("Car", tag: "Player");
        player.ballParent.AddComponent<BoxCollider>();
        player.ball = Make("Car body", player.ballParent);
        player.ballCam = Make("Car camera", player.ballParent);
        player.robot = Make("Robot", active: false, tag: "Player");
        player.robot.AddComponent<BoxCollider>();
        player.robotCam = Make("Robot camera", active: false);
        player.ballParticles = Make("Car particles", active: false);
        player.robotParticles = Make("Robot particles", active: false);
        player.planeControls = Make("Car controls");
        player.RobotControls = Make("Robot controls", active: false);
        player.transformButton = Make("Transform button");
        player.minimap = Make("Minimap");
        player.minimap.AddComponent<bl_MiniMap>();

        var gun = Make("Fire manager", active: false).AddComponent<bulletInstantiation>();
        gun.FireCamera = Make("Fire camera").AddComponent<Camera>().gameObject;
        gun.spawner = Make("Spawner");
        gun.bullet = new[] { Make("Bullet", Make("Prefabs", active: false), tag: "Bullet") };
        gun.bullet[0].AddComponent<Rigidbody>();
        gun.fireRate = new[] { 0.5f };
        gun.crosshairImage = new Texture2D(32, 32);
        gun.heli = Make("Heli", active: false);
        player.fireManager = gun.gameObject;

        var enemy = Make("Gunman", tag: "Enemy").AddComponent<CharacterCall>();
        enemy.gameObject.AddComponent<BoxCollider>();
        enemy.gameObject.AddComponent<Animator>();
        enemy.gameObject.AddComponent<AudioSource>();
        enemy.gameObject.AddComponent<NavMeshAgent>().stoppingDistance = 5;
        enemy.Pistol = Make("Pistol", enemy.gameObject, false);
        Make("Muzzle", enemy.Pistol);
        Make("Flash", enemy.Pistol, false);
        enemy.transform.position = new Vector3(0, 0, 20);
        Engine.Frame(0.02f);

        Input.Press(KeyCode.M);
        Engine.Run(4);
        Input.Release(KeyCode.M);
        Console.WriteLine($"Pressed M, 4 s later: car active {player.ballParent.activeSelf}, robot active {player.robot.activeSelf}, minimap follows {player.minimap.GetComponent<bl_MiniMap>().Target.name}");

        int fired = 0;
        gun.FireFunction();
        for (int i = 0; i < 50; i++) {
            Engine.Frame(0.02f);
            for (var bullet = GameObject.FindWithTag("Bullet"); bullet != null; bullet = GameObject.FindWithTag("Bullet")) {
                bullet.tag = "Fired";
                fired++;
            }
        }
        gun.StopFire();
        Console.WriteLine($"Held the fire button 1 s: {fired} bullets fired at the gunman, Stars {bars.Stars.fillAmount:F2}");

        enemy.GoTrue();
        for (int i = 0; i < 500 && bars.HealthBar.fillAmount == 1; i++) Engine.Frame(0.02f);
        Console.WriteLine($"Gunman chased the player to {Vector3.Distance(enemy.transform.position, player.ballParent.transform.position):F1} units and fired: HealthBar {bars.HealthBar.fillAmount:F4}");

        enemy.GoTrue();
        Engine.Run(2);
        Console.WriteLine($"Gunman shot down, 2 s later gone: {enemy == null}, Stars {bars.Stars.fillAmount:F2}");
    }
}
