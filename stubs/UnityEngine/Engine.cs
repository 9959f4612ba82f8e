// Stand-in for the Unity engine, which can't be had here: the player loop that a host runs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		// Unloads the scene: every object goes, and with it every coroutine and request.
		public static void Clear() {
			foreach (GameObject o in objects.ToArray())
				Object.Destroy(o);
			routines.Clear();
			Application.levelRequested = null;
			Application.quitRequested = false;
		}

		// One fixed frame: FixedUpdate, what the physics engine reports, Update, coroutines
		// resumed by game time, OnGUI; then the frame's input is used up, tilt and mouse kept.
		public static void Frame(Action physics) {
			GUI.Begin();
			Run("FixedUpdate");
			if (physics != null)
				physics();
			Run("Update");
			foreach (var r in routines.ToArray())
				if (!r.owner.destroyed && Time.time >= r.wake) {
					routines.Remove(r);
					Resume(r.owner, r.routine);
				}
			routines.RemoveAll(r => r.owner.destroyed);
			Run("OnGUI");
			Input.touches = new Touch[0];
			Input.held.Clear();
			Input.released.Clear();
			Time.frames++;
		}

		// Each behaviour's Start runs once before its first call, also for objects that
		// another Start creates.
		static void Run(string method) {
			for (List<MonoBehaviour> waiting; (waiting = Behaviours().FindAll(b => !b.started)).Count > 0; )
				foreach (MonoBehaviour b in waiting)
					if (!b.destroyed) {
						b.started = true;
						b.Call("Start");
					}
			foreach (MonoBehaviour b in Behaviours())
				if (!b.destroyed)
					b.Call(method);
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is MonoBehaviour)
						all.Add((MonoBehaviour)c);
			return all;
		}

		// Runs a coroutine to its next yield and keeps it until its wait is over.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (!routine.MoveNext())
				return;
			routines.Add((owner, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
		}
	}
}
