// A stand-in for the Unity engine, not the engine: the loaded scene, its frame loop and scene loading.
// Which behaviours each scene holds is the host's to say (Engine.scenes); scenes are not written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Func<MonoBehaviour[]>> scenes = new Dictionary<string, Func<MonoBehaviour[]>>();
		public static string scene;
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;

		static MonoBehaviour[] behaviours = new MonoBehaviour[0];
		static List<IEnumerator> coroutines = new List<IEnumerator>();
		static bool started;
		static string next;
		static AsyncOperation loading;

		// The named scene replaces the current one: its objects and coroutines go, static fields stay.
		public static void Load(string name)
		{
			objects.Clear();
			coroutines.Clear();
			scene = name;
			next = null;
			started = false;
			behaviours = scenes[name]();
			if (loading != null) loading.isDone = true;
			loading = null;
		}

		// One frame of 20 ms: Start once, then FixedUpdate, Update, the coroutines and OnGUI, in the scene's order.
		public static void Frame()
		{
			if (!started)
			{
				started = true;
				foreach (MonoBehaviour behaviour in behaviours) behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours) behaviour.Call("FixedUpdate");
			foreach (MonoBehaviour behaviour in behaviours) behaviour.Call("Update");
			foreach (IEnumerator coroutine in coroutines.ToArray())
				if (!coroutine.MoveNext()) coroutines.Remove(coroutine);
			foreach (MonoBehaviour behaviour in behaviours) behaviour.Call("OnGUI");
			if (next != null) Load(next);
		}

		internal static AsyncOperation LoadAtEndOfFrame(string name)
		{
			next = name;
			return loading = new AsyncOperation();
		}

		internal static void Run(IEnumerator coroutine)
		{
			if (coroutine.MoveNext()) coroutines.Add(coroutine);
		}
	}

	public class MonoBehaviour
	{
		public void StartCoroutine(string methodName)
		{
			Engine.Run((IEnumerator)Call(methodName));
		}

		// Unity finds the scripts' message methods by name, private ones too.
		internal object Call(string name)
		{
			MethodInfo method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.LoadAtEndOfFrame(name);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.LoadAtEndOfFrame(name);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
	}
}
