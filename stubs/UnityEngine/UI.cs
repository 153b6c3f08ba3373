// Stand-in for the Unity engine: the UI components and scene loading that the game's scripts use.
// Button.selected, SceneManager.AddToBuild and Scene's fields are the host's part.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
		public int fontSize = 14;
	}

	public class Button : Behaviour {
		public static Button selected;
		public readonly Events.UnityEvent onClick = new Events.UnityEvent();

		public void Select() => selected = this;
	}
}

namespace UnityEngine.Events {
	public class UnityEvent {
		readonly List<Action> listeners = new List<Action>();

		public void AddListener(Action call) => listeners.Add(call);

		public void Invoke() => listeners.ForEach(call => call());
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
		public int buildIndex;
	}

	public static class SceneManager {
		internal static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
		static Scene active;

		// The scenes in build order, each with the method that makes its objects.
		public static void AddToBuild(string name, Action build) => buildList.Add((name, build));

		public static Scene GetActiveScene() => active;

		// The scene is loaded at the end of the frame.
		public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;

		public static void LoadScene(string sceneName) => LoadScene(buildList.FindIndex(s => s.name == sceneName));

		internal static void build(int index) {
			active = new Scene { name = buildList[index].name, buildIndex = index };
			buildList[index].build();
		}
	}
}
