using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time, each on a fresh engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest() => Host.Reset();

    // A scene object with a sound, a disabled Animator and a disabled Button, hidden unless shown.
    protected static GameObject Obj(bool shown = false, string tag = "Untagged")
    {
        var gameObject = new GameObject(tag) { tag = tag };
        gameObject.SetActive(shown);
        gameObject.AddComponent<AudioSource>();
        gameObject.AddComponent<Animator>().enabled = false;
        gameObject.AddComponent<UnityEngine.UI.Button>().enabled = false;
        return gameObject;
    }

    protected static T Add<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    protected static Component Add(Type type) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(new GameObject(type.Name), null);

    // Fills the empty fields as the scene does: objects (hidden unless named), texts, buttons, sounds
    // and the scripts it holds, but no countdown, whose time each test sets.
    protected static T Fill<T>(T script, params string[] shown)
    {
        foreach (var field in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
        {
            var type = field.FieldType;
            if (type == typeof(GameObject)) field.SetValue(script, Obj(shown.Contains(field.Name)));
            else if (type == typeof(GameObject[])) field.SetValue(script, new[] { Obj(), Obj() });
            else if (typeof(Component).IsAssignableFrom(type) && !type.Name.StartsWith("TimeScript")) field.SetValue(script, Fill(Add(type)));
        }
        return script;
    }

    // A collider with the tag entering the target's trigger.
    protected static void Enter(Component target, string tag) =>
        target.gameObject.SendMessage("OnTriggerEnter", Obj(true, tag).AddComponent<Collider>());
}
