using UnityEngine;
using Xunit;

public class CombatTests : Scene {

    [Fact]
    public void AnEnemyInRangeFiresUntilItTouchesThePlayer() {
        var bars = Bars();
        var player = Player();
        var enemy = Enemy(new Vector3(0, 0, 20));
        Engine.Frame(0.02f);

        enemy.GoTrue();
        // Six seconds of chasing must cost the player some health; the test checks only that the
        // bar fell below 1, not by how much.
        Engine.Run(6);
        float health = bars.HealthBar.fillAmount;
        Assert.True(health < 1);

        // After the player's collider is sent to the enemy as a trigger, a further second must
        // leave the health bar exactly where it was, so the damage stops on contact.
        enemy.SendMessage("OnTriggerEnter", player);
        Engine.Run(1);
        Assert.Equal(health, bars.HealthBar.fillAmount);
    }

    [Fact]
    public void AShotOrPunchedCarBurnsAndIsGone() {
        // The shot car sits at z 20 on the Shooter's ray from the origin along +z; the punched one
        // sits at x 50, off that ray, so only the fist reaches it.
        var shot = Car(new Vector3(0, 0, 20));
        var punched = Car(new Vector3(50, 0, 0));
        var gun = Shooter();
        Engine.Frame(0.02f);
        gun.FireFunction();
        Engine.Frame(0.02f);
        gun.StopFire();
        // The collision carries the punched car's own BoxCollider, added by the Car helper.
        Make<robotpunchattack>("Fist").SendMessage("OnCollisionEnter", new Collision(punched.GetComponent<Collider>()));

        // ABurningCarBlackensExplodesAndGoes shows that a car is destroyed 8 s after SplitCar, so
        // 1.1 + 7 = 8.1 s is past that point for both cars.
        Engine.Run(1.1f);
        Assert.True(shot.FireParticles.activeSelf);
        Assert.True(punched.FireParticles.activeSelf);
        Engine.Run(7);
        // `shot == null` becomes true once the object is destroyed, even though the test still
        // holds the reference.
        Assert.True(shot == null);
        Assert.True(punched == null);
    }

    [Fact]
    public void ThePawKillsAPedestrianOnlyDuringAPawAttack() {
        Make("Player", "Player");
        var paw = Make<pawattackhandler>("Paw");
        var walker = Make<PadestrianHandler>("Walker").gameObject;
        walker.AddComponent<Animator>();
        // The collider sits on a child Body tagged Pedestrians, so Death is checked on the parent
        // walker, which holds the PadestrianHandler and the Animator.
        var body = Make<BoxCollider>("Body", "Pedestrians", walker);

        // With MoveBehaviour.pawattacking false, as Scene leaves it, this touch does nothing;
        // setting the static flag is what makes the second, identical touch kill.
        paw.SendMessage("OnTriggerEnter", body);
        Assert.False(Playing(walker, "Death"));
        MoveBehaviour.pawattacking = true;
        paw.SendMessage("OnTriggerEnter", body);
        Assert.True(Playing(walker, "Death"));
    }

    [Fact]
    public void TheCarTurnsIntoTheRobotAndBack() {
        var p = Make<AnimatorPlayerScript>("Player");
        p.gameObject.AddComponent<AudioSource>();
        p.ballParent = Make("Car");
        p.ball = Make("Body", parent: p.ballParent);
        p.robot = Make("Robot", active: false);
        p.robotCam = Make("RobotCam", active: false);
        p.ballParticles = Make("CarFx", active: false);
        p.robotParticles = Make("RobotFx", active: false);
        p.planeControls = Make("CarControls");
        p.RobotControls = Make("RobotControls", active: false);
        p.transformButton = Make("Button");
        p.fireManager = Make("FireManager", active: false);
        var map = Make<bl_MiniMap>("Map");
        p.minimap = map.gameObject;
        // The car body is moved to (3, 0, 4) so that the robot's placement is checked against a
        // position other than the origin.
        p.ball.transform.position = new Vector3(3, 0, 4);
        Engine.Frame(0.02f);

        // Input.Press holds M down until Release; one frame with it held starts the change into
        // the robot.
        Input.Press(KeyCode.M);
        Engine.Frame(0.02f);
        Input.Release(KeyCode.M);
        Assert.False(p.transformButton.activeSelf);
        Assert.True(p.fireManager.activeSelf);
        Assert.True(p.ballParticles.activeSelf);
        // The robot is moved onto the car body at once, while it is still inactive.
        Assert.Equal(p.ball.transform.position, p.robot.transform.position);
        // At 2.5 s the robot is still hidden. By 2.6 s the robot, its camera, its controls and the
        // button are shown, the car and its controls are hidden, and the minimap follows the robot
        // camera.
        Engine.Run(2.5f);
        Assert.False(p.robot.activeSelf);
        Engine.Run(0.1f);
        Assert.Same(p.robotCam, map.Target);
        Assert.True(p.robot.activeSelf && p.robotCam.activeSelf && p.RobotControls.activeSelf && p.transformButton.activeSelf);
        Assert.False(p.ballParent.activeSelf || p.planeControls.activeSelf);
        // The car particles outlast the swap and are off one second later.
        Assert.True(p.ballParticles.activeSelf);
        Engine.Run(1);
        Assert.False(p.ballParticles.activeSelf);

        // For the way back the robot is moved to (9, 0, 9), and 2.6 s later the car body must
        // stand there, so the position is carried in both directions.
        p.robot.transform.position = new Vector3(9, 0, 9);
        // TransformFunction starts the reverse change directly, without the M key, and turns the
        // fire manager off at once.
        p.TransformFunction();
        Assert.False(p.fireManager.activeSelf);
        Assert.True(p.robotParticles.activeSelf);
        Engine.Run(2.6f);
        Assert.Equal(p.robot.transform.position, p.ball.transform.position);
        Assert.Same(p.ball, map.Target);
        Assert.False(p.robot.activeSelf || p.robotCam.activeSelf || p.RobotControls.activeSelf);
        Assert.True(p.ballParent.activeSelf && p.planeControls.activeSelf && p.transformButton.activeSelf);
        Engine.Run(1);
        Assert.False(p.robotParticles.activeSelf);
    }

    [Fact]
    public void TheFKeyShootsAPedestrianAtTheGunsRate() {
        var bars = Bars();
        var walker = Make<PadestrianHandler>("Walker", "Pedestrians").gameObject;
        walker.AddComponent<Animator>();
        // The walker's unit BoxCollider at z 20 lies in the path of the Shooter's ray along +z.
        walker.AddComponent<BoxCollider>();
        walker.transform.position = new Vector3(0, 0, 20);
        Shooter();
        Engine.Frame(0.02f);

        // F stays held from here on, so the gun keeps firing at gun 0's rate of one shot per 0.5
        // s.
        Input.Press(KeyCode.F);
        Engine.Frame(0.02f);
        var bullet = GameObject.FindWithTag("Bullet");
        // After the press frame exactly one bullet copy exists, moving along +z at 400 per second;
        // Stars started at 0 in Bars, so one kill reads 0.04.
        Assert.Equal(new Vector3(0, 0, 400), bullet.GetComponent<Rigidbody>().velocity);
        Assert.True(Playing(walker, "Death"));
        Assert.Equal(0.04f, bars.Stars.fillAmount, 4);

        // Retagging the first bullet hides it from FindWithTag, so later lookups find only newer
        // shots. There is none 0.46 s after the first shot, which is under the 0.5 s rate, and one
        // after 0.52 s.
        bullet.tag = "Fired";
        Engine.Run(0.46f);
        Assert.Null(GameObject.FindWithTag("Bullet"));
        Engine.Run(0.06f);
        Assert.NotNull(GameObject.FindWithTag("Bullet"));
        // Another 2.6 s later both the dead pedestrian and the first bullet are destroyed.
        Engine.Run(2.6f);
        Assert.True(walker == null);
        Assert.True(bullet == null);
    }

    [Fact]
    public void TheFireButtonHitsAnEnemyAtACostInExperience() {
        var bars = Bars();
        var enemy = Make<Target>("Enemy", "Enemy");
        enemy.gameObject.AddComponent<BoxCollider>();
        enemy.transform.position = new Vector3(0, 0, 20);
        var gun = Shooter();
        // Gun 1 is chosen through the static FireManagerScript.currentGun, which Scene resets to 0
        // before each test.
        FireManagerScript.currentGun = 1;
        Engine.Frame(0.02f);

        // FireFunction and StopFire bracket one 0.02 s frame of firing, which is enough for a
        // single shot.
        gun.FireFunction();
        Engine.Frame(0.02f);
        gun.StopFire();
        // One shot deals 20 damage and adds 0.04 to Stars; the experience bar is expected at 1 - 5
        // × 0.02 = 0.9.
        Assert.Equal(20, enemy.damage);
        Assert.Equal(0.04f, bars.Stars.fillAmount, 4);
        Assert.Equal(1 - 5 * 0.02f, bars.ExpBar.fillAmount, 4);
        // Exactly one crosshair is drawn per frame, a 32 by 32 texture at (384, 284), which
        // centres it on an 800 by 600 screen.
        Assert.Equal(new Rect(384, 284, 32, 32), Assert.Single(GUI.Drawn).position);

        // Once the heli object is active, the next frame draws no crosshair.
        gun.heli.SetActive(true);
        Engine.Frame(0.02f);
        Assert.Empty(GUI.Drawn);

        // Holding F for 3 s adds only one more 20, so the key does not fire at gun 1's 0.5 s rate.
        Input.Press(KeyCode.F);
        Engine.Run(3);
        Assert.Equal(40, enemy.damage);
    }

    [Fact]
    public void TheFKeySparesThePlayerAndDamagesAnEnemyOncePerTwoSeconds() {
        // The player at z 10 stands between the gun at the origin and the enemy at z 20, so the
        // ray meets the player's box first, at z 9.5.
        var player = Player();
        player.transform.position = new Vector3(0, 0, 10);
        var enemy = Make<Target>("Enemy", "Enemy");
        enemy.gameObject.AddComponent<BoxCollider>();
        enemy.transform.position = new Vector3(0, 0, 20);
        Shooter();
        Engine.Frame(0.02f);

        Input.Press(KeyCode.F);
        Engine.Frame(0.02f);
        Assert.Null(GameObject.FindWithTag("Bullet"));
        // Deactivating the player takes its collider out of the ray casts, which makes the enemy
        // the nearest hit.
        player.gameObject.SetActive(false);
        Engine.Run(1.9f);
        // Damage reads 20 at 1.9 s and 40 at 2.7 s: one hit soon after the player is gone and a
        // second about two seconds later.
        Assert.Equal(20, enemy.damage);
        Engine.Run(0.8f);
        Assert.Equal(40, enemy.damage);
    }

    [Fact]
    public void AnEnemyChasesFlashesAndDiesOnTheSecondCall() {
        var bars = Bars();
        Player();
        // Enemy gives the gunman a NavMeshAgent that stops 5 from its target, plus a hidden pistol
        // that holds Muzzle and then Flash.
        var enemy = Enemy(new Vector3(0, 0, 20));
        Engine.Frame(0.02f);

        enemy.GoTrue();
        Engine.Run(1);
        // After one second of chasing, Run is set, Running plays, the pistol is still put away and
        // the enemy has moved from z 20 to about 16.5, which is 3.5 units closer.
        Assert.True(enemy.GetComponent<Animator>().GetBool("Run"));
        Assert.True(Playing(enemy.gameObject, "Running"));
        Assert.False(enemy.Pistol.activeSelf);
        Assert.Equal(16.5f, enemy.transform.position.z, 1);
        Engine.Run(4);
        Assert.True(enemy.Pistol.activeSelf);

        enemy.InstantiateMuzleFlash();
        // Child 1 of the pistol is Flash, because Scene.Enemy adds Muzzle first.
        var flash = enemy.Pistol.transform.GetChild(1).gameObject;
        Assert.True(flash.activeSelf);
        Assert.True(enemy.GetComponent<AudioSource>().isPlaying);
        // The flash shows along with the shot sound and is off again within 0.5 s.
        Engine.Run(0.5f);
        Assert.False(flash.activeSelf);

        // A second GoTrue kills the enemy: Death plays, Stars rises by 0.04 and the enemy is
        // destroyed within 2 s.
        enemy.GoTrue();
        Assert.True(Playing(enemy.gameObject, "Death"));
        Assert.Equal(0.04f, bars.Stars.fillAmount, 4);
        Engine.Run(2);
        Assert.True(enemy == null);
    }

    [Fact]
    public void APoliceCarDropsItsOfficerNearThePlayerThenFollows() {
        var bars = Bars();
        var player = Player();
        var car = Make<policCarScript>("Police");
        var officer = Make("Officer", parent: car.gameObject, active: false);
        car.door = Make("Door", parent: car.gameObject);
        // The car starts 10 from the player at the origin, and the first frame is already enough
        // for it to drop the officer.
        car.transform.position = new Vector3(0, 0, 10);
        Engine.Frame(0.02f);

        // The officer is unparented, shown and turned to yaw 180, facing -z toward the player; the
        // door opens to 70 degrees.
        Assert.Null(officer.transform.parent);
        Assert.True(officer.activeSelf);
        Assert.Equal(180, officer.transform.eulerAngles.y, 3);
        Assert.Equal(70, car.door.transform.eulerAngles.y, 3);
        // Health falls at 0.04 per second while the officer is out, which leaves 1 - 0.04 × 0.02
        // after one 0.02 s frame.
        Assert.Equal(1 - 0.04f * 0.02f, bars.HealthBar.fillAmount, 5);

        // With the player moved to z -20, the car follows at 12 per second: 10 - 12 × 0.02 = 9.76
        // after one frame, and the door stays open.
        player.transform.position = new Vector3(0, 0, -20);
        Engine.Frame(0.02f);
        Assert.Equal(10 - 12 * 0.02f, car.transform.position.z, 4);
        Assert.Equal(70, car.door.transform.eulerAngles.y, 3);
        // After 30 s the car object is inactive.
        Engine.Run(30);
        Assert.False(car.gameObject.activeSelf);
    }

    [Fact]
    public void RunningOverAPedestrianKillsIt() {
        var walker = Make<BoxCollider>("Walker", "Pedestrians");
        walker.gameObject.AddComponent<Animator>();

        // Death plays at once, and the walker is destroyed within 3 s.
        Make<TriggerPedestrians>("Car").SendMessage("OnCollisionEnter", new Collision(walker));
        Assert.True(Playing(walker.gameObject, "Death"));
        Engine.Run(3);
        Assert.True(walker == null);
    }

    [Fact]
    public void EachPunchHitsAnEnemyOnce() {
        var enemy = Make<Target>("Enemy", "Enemy");
        var fist = Make<robotpunchattack>("Fist");

        // Each punch deals 100; a second collision with the same collider deals 100 again, so no
        // earlier hit is remembered.
        fist.SendMessage("OnCollisionEnter", new Collision(enemy.gameObject.AddComponent<BoxCollider>()));
        Assert.Equal(100, enemy.damage);
        fist.SendMessage("OnCollisionEnter", new Collision(enemy.GetComponent<Collider>()));
        Assert.Equal(200, enemy.damage);
    }

    [Fact]
    public void ThePawShovesEnemiesAndCarsAlongThePlayersFacing() {
        // The player, turned to yaw 90, faces +x, which is the direction of the shove.
        Make("Player", "Player").transform.rotation = Quaternion.Euler(0, 90, 0);
        var paw = Make<pawattackhandler>("Paw");
        var enemy = Make<Rigidbody>("Enemy", "Enemy");
        var car = Make<Rigidbody>("Car", "Destroyable");

        paw.SendMessage("OnTriggerEnter", enemy.gameObject.AddComponent<BoxCollider>());
        // The car is reached through a child Door collider, yet it is the car's own Rigidbody that
        // gets pushed.
        paw.SendMessage("OnTriggerEnter", Make<BoxCollider>("Door", parent: car.gameObject));
        Engine.Frame(0.02f);
        // Rigidbody.Simulate adds force × deltaTime to velocity with mass 1, so 600 after one 0.02
        // s frame means a force of 30000 along +x on each body.
        Assert.Equal(30000 * 0.02f, enemy.velocity.x, 2);
        Assert.Equal(30000 * 0.02f, car.velocity.x, 2);
    }

    [Fact]
    public void TheKickZoneFollowsEnemies() {
        var zone = Make<hittingScript>("Zone");
        zone.Kick = Make("Kick", active: false);
        var enemy = Make<BoxCollider>("Enemy", "Enemy");

        // Kick is active while an Enemy is inside the zone and off again once it leaves.
        zone.SendMessage("OnTriggerEnter", enemy);
        Assert.True(zone.Kick.activeSelf);
        zone.SendMessage("OnTriggerExit", enemy);
        Assert.False(zone.Kick.activeSelf);
    }

    [Fact]
    public void SprintingDrainsStaminaUntilItStops() {
        var bars = Bars();
        var animator = Make<Animator>("Player", "Player");
        var sprint = Make<sprinthandler>("SprintButton");
        Engine.Frame(0.02f);

        // StartSprint drains stamina with no frame run in between: 0.02 × 0.02 = 0.0004, using the
        // last frame's 0.02 s delta.
        sprint.StartSprint();
        Assert.True(animator.GetBool("SprintAnim"));
        Assert.Equal(1 - 0.02f * 0.02f, bars.StaminaBar.fillAmount, 5);
        sprint.StopSprint();
        Assert.True(animator.GetBool("SprintEnd"));
        Assert.False(animator.GetBool("SprintAnim"));
    }

    [Fact]
    public void AFireballFliesOutAndGoesOnAnEnemyOrAfterSixSeconds() {
        // The spawn point at yaw 90 faces +x, so a fireball with speed 10 gets an x velocity of 10
        // on its first frame.
        Make("Spawn", "FireballSpawnPoint").transform.rotation = Quaternion.Euler(0, 90, 0);
        // The prefab sits under an inactive holder, so only the two copies made at the origin run.
        var prefab = Make<ThrowAttackHandler>("Fireball", parent: Make("Prefabs", active: false));
        prefab.speed = 10;
        prefab.gameObject.AddComponent<Rigidbody>();
        prefab.gameObject.AddComponent<SphereCollider>();
        var hitting = (GameObject)Object.Instantiate(prefab.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
        var missing = (GameObject)Object.Instantiate(prefab.gameObject, new Vector3(0, 0, 0), Quaternion.identity);
        Engine.Frame(0.02f);

        Assert.Equal(10, missing.GetComponent<Rigidbody>().velocity.x, 4);
        // The copy that enters an Enemy trigger is destroyed by the next frame; the other one
        // lasts until 6 s have passed.
        hitting.SendMessage("OnTriggerEnter", Make<BoxCollider>("Enemy", "Enemy"));
        Engine.Frame(0.02f);
        Assert.True(hitting == null);
        Assert.False(missing == null);
        Engine.Run(6);
        Assert.True(missing == null);
    }

    [Fact]
    public void ABurningCarBlackensExplodesAndGoes() {
        var car = Car(new Vector3(0, 0, 0));
        var renderer = car.GetComponent<Renderer>();
        // Two materials with different shaders let the all-black check cover more than one slot.
        renderer.materials = new[] { new Material(Shader.Find("Body")), new Material(Shader.Find("Glass")) };

        // SplitCar starts a timeline: fire is on by 1 s, then off by 4 s with the explosion shown
        // and every material black. The car is still there at 7.9 s and destroyed by 8 s.
        car.SplitCar();
        Engine.Run(1);
        Assert.True(car.FireParticles.activeSelf);
        Engine.Run(3);
        Assert.False(car.FireParticles.activeSelf);
        Assert.True(car.ExploisionEffect.activeSelf);
        Assert.All(renderer.materials, m => Assert.Equal(Color.black, m.color));
        Engine.Run(3.9f);
        Assert.False(car == null);
        Engine.Run(0.1f);
        Assert.True(car == null);
    }

    [Fact]
    public void OtherTagsAreLeftAlone() {
        // The stranger stays Untagged but carries a Target and an Animator, so a wrongful hit
        // would show up as damage or a Death state.
        var stranger = Make<Target>("Stranger");
        stranger.gameObject.AddComponent<Animator>();
        var body = stranger.gameObject.AddComponent<BoxCollider>();
        var zone = Make<hittingScript>("Zone");
        zone.Kick = Make("Kick", active: false);
        var enemy = Enemy(new Vector3(0, 0, 20));

        // The same collider goes to the kick zone, the enemy trigger, the car and the fist. After
        // 6 s none of them has reacted: the kick is off, the enemy's audio is unmuted and the
        // enemy still exists, with no Death and no damage.
        zone.SendMessage("OnTriggerEnter", body);
        enemy.SendMessage("OnTriggerEnter", body);
        Make<TriggerPedestrians>("Car").SendMessage("OnCollisionEnter", new Collision(body));
        Make<robotpunchattack>("Fist").SendMessage("OnCollisionEnter", new Collision(body));
        Engine.Run(6);
        Assert.False(zone.Kick.activeSelf);
        Assert.False(enemy.GetComponent<AudioSource>().mute);
        Assert.False(enemy == null);
        Assert.False(Playing(stranger.gameObject, "Death"));
        Assert.Equal(0, stranger.damage);
    }
}
