using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

// The stand-in's scene is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene at time 0 and builds what it needs.
/// </summary>
public abstract class Scene : IDisposable {

    protected Scene() {
        Engine.Reset();
        FireManagerScript.currentGun = 0;
        MoveBehaviour.pawattacking = false;
    }

    public void Dispose() {
        Engine.Reset();
    }

    protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true) {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    protected static T Make<T>(string name, string tag = "Untagged", GameObject parent = null) where T : Component, new() {
        return Make(name, tag, parent).AddComponent<T>();
    }

    protected static HealthStaminaHandler Bars() {
        var h = Make<HealthStaminaHandler>("HealthHandler", "HealthHandler");
        h.HealthBar = h.gameObject.AddComponent<Image>();
        h.StaminaBar = Make<Image>("Stamina");
        h.ExpBar = Make<Image>("Exp");
        h.Stars = Make<Image>("Stars");
        h.Stars.fillAmount = 0;
        return h;
    }

    protected static BoxCollider Player() {
        return Make<BoxCollider>("Player", "Player");
    }

    /// <summary>
    /// A gunman at the given place, its pistol (muzzle, flash) put away, stopping 5 from its target.
    /// </summary>
    protected static CharacterCall Enemy(Vector3 at) {
        var enemy = Make("Enemy", "Enemy");
        enemy.AddComponent<NavMeshAgent>().stoppingDistance = 5;
        enemy.AddComponent<Animator>();
        enemy.AddComponent<AudioSource>();
        var call = enemy.AddComponent<CharacterCall>();
        call.Pistol = Make("Pistol", parent: enemy, active: false);
        Make("Muzzle", parent: call.Pistol);
        Make("Flash", parent: call.Pistol, active: false);
        enemy.transform.position = at;
        return call;
    }

    protected static carSplittingScript Car(Vector3 at) {
        var split = Make<carSplittingScript>("Car", "Destroyable");
        split.gameObject.AddComponent<BoxCollider>();
        split.gameObject.AddComponent<Rigidbody>();
        split.gameObject.AddComponent<Renderer>();
        split.MeshToChange = split.gameObject;
        split.FireParticles = Make("Fire", parent: split.gameObject, active: false);
        split.ExploisionEffect = Make("Explosion", parent: split.gameObject, active: false);
        split.transform.position = at;
        return split;
    }

    /// <summary>
    /// The fire manager, aiming from the origin along +z; gun 0 and 1 fire every 0.5 s. Bullets come
    /// from a prefab tagged Bullet that sits under an inactive holder, so only the copies are found.
    /// </summary>
    protected static bulletInstantiation Shooter() {
        var gun = Make<bulletInstantiation>("FireManager");
        gun.FireCamera = Make<Camera>("FireCamera").gameObject;
        gun.spawner = Make("Spawner");
        var bullet = Make<Rigidbody>("Bullet", "Bullet", Make("Prefabs", active: false)).gameObject;
        gun.bullet = new[] { bullet, bullet };
        gun.fireRate = new[] { 0.5f, 0.5f };
        gun.crosshairImage = new Texture2D(32, 32);
        gun.heli = Make("Heli", active: false);
        return gun;
    }

    /// <summary>
    /// Stands for the enemy's health script: adds up the ApplyDamage it is sent.
    /// </summary>
    protected class Target : MonoBehaviour {
        public int damage;

        void ApplyDamage(DamagePackage package) {
            damage += package.Damage;
        }
    }

    protected static bool Playing(GameObject go, string state) {
        return go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);
    }
}
