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
        Engine.Run(6);
        float health = bars.HealthBar.fillAmount;
        Assert.True(health < 1);

        enemy.SendMessage("OnTriggerEnter", player);
        Engine.Run(1);
        Assert.Equal(health, bars.HealthBar.fillAmount);
    }

    [Fact]
    public void AShotOrPunchedCarBurnsAndIsGone() {
        var shot = Car(new Vector3(0, 0, 20));
        var punched = Car(new Vector3(50, 0, 0));
        var gun = Shooter();
        Engine.Frame(0.02f);
        gun.FireFunction();
        Engine.Frame(0.02f);
        gun.StopFire();
        Make<robotpunchattack>("Fist").SendMessage("OnCollisionEnter", new Collision(punched.GetComponent<Collider>()));

        Engine.Run(1.1f);
        Assert.True(shot.FireParticles.activeSelf);
        Assert.True(punched.FireParticles.activeSelf);
        Engine.Run(7);
        Assert.True(shot == null);
        Assert.True(punched == null);
    }

    [Fact]
    public void ThePawKillsAPedestrianOnlyDuringAPawAttack() {
        Make("Player", "Player");
        var paw = Make<pawattackhandler>("Paw");
        var walker = Make<PadestrianHandler>("Walker").gameObject;
        walker.AddComponent<Animator>();
        var body = Make<BoxCollider>("Body", "Pedestrians", walker);

        paw.SendMessage("OnTriggerEnter", body);
        Assert.False(Playing(walker, "Death"));
        MoveBehaviour.pawattacking = true;
        paw.SendMessage("OnTriggerEnter", body);
        Assert.True(Playing(walker, "Death"));
    }
}
