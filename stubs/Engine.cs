// Stand-in for the Unity engine's player loop and scene loading, driven by the start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Engine
{
    // Each scene by name in build order, with the code that builds its objects.
    public static List<(string name, Action build)> scenes = new();
    public static List<GameObject> objects = new();
    public static bool quit;
    internal static int pending = -1;
    static List<(IEnumerator routine, double at)> routines = new();
    static double time;

    public static List<T> Live<T>() => objects.Where(o => o.active).SelectMany(o => o.components).OfType<T>().ToList();

    public static void Run(float seconds) {
        for (int frame = 0; frame < Math.Round(seconds / 0.02f) && !quit; frame++) {
            Frame();
        }
    }

    // What the start hands on as a button press runs after the Starts, as a UI event would.
    public static void Frame(Action button = null) {
        Load();
        // Each frame lasts a fixed 0.02 s of game time here; Unity measures deltaTime from the
        // real frame.
        Time.deltaTime = 0.02f * Time.timeScale;
        time += Time.deltaTime;
        List<MonoBehaviour> live = Live<MonoBehaviour>().Where(b => b.enabled).ToList();
        foreach (MonoBehaviour b in live.Where(b => !b.started)) {
            b.started = true;
            Call(b, "Start");
        }
        button?.Invoke();
        live.ForEach(b => Call(b, "Update"));
        List<(IEnumerator routine, double at)> due = routines.FindAll(r => r.at <= time);
        routines.RemoveAll(r => r.at <= time);
        due.ForEach(r => Step(r.routine));
        live.ForEach(b => Call(b, "LateUpdate"));
        Load();
    }

    // Calls the script's method of that name, if it has one; one that returns IEnumerator starts as a coroutine.
    public static void Call(MonoBehaviour b, string method) {
        if (b.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(b, null) is IEnumerator routine) {
            Step(routine);
        }
    }

    internal static void Step(IEnumerator routine) {
        if (routine.MoveNext()) {
            routines.Add((routine, time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }
    }

    static void Load() {
        if (pending < 0) {
            return;
        }
        Application.loadedLevel = pending;
        pending = -1;
        objects = new();
        routines = new();
        Console.WriteLine("load " + scenes[Application.loadedLevel].name);
        scenes[Application.loadedLevel].build();
    }
}
