using System;
using UnityEngine;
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

    protected static bool Playing(GameObject go, string state) {
        return go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state);
    }
}
