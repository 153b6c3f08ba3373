using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: the prefabs and placeholder sprites in Resources and the scenes in build order,
/// made in code with the objects, components and fields that the scripts look up or read.
/// </summary>
public static class Scenes {

	private static List<GameObject> playerPrefabs;

	/// <summary>
	/// Starts the engine afresh with the given scene, as pressing Play with it open does.
	/// </summary>
	public static void start(string firstScene) {
		Engine.Reset();
		addResources();
		SceneManager.AddToBuild("_app", app);
		SceneManager.AddToBuild("Lobby", lobby);
		SceneManager.AddToBuild("Game", game);
		SceneManager.AddToBuild("WinScreen", winScreen);
		SceneManager.AddToBuild("MainMenu", mainMenu);
		SceneManager.AddToBuild("Sandbox", sandbox);
		SceneManager.LoadScene(firstScene);
	}

	private static void addResources() {
		Resources.Add("Sheild", new Sprite { name = "Sheild" });
		Resources.Add("tinyrock", new Sprite { name = "tinyrock" });

		var pickup = new GameObject("PickUpBase");
		pickup.AddComponent<SpriteRenderer>();
		pickup.AddComponent<Rigidbody2D>().drag = 2;
		var trigger = pickup.AddComponent<Collider2D>();
		trigger.radius = 0.3f;
		trigger.isTrigger = true;
		pickup.AddComponent<PowerUpBase>();
		pickup.AddComponent<StopAt>().speed = 0.5f;
		Resources.Add("Prefabs/PickUpBase", pickup);

		Resources.Add("Prefabs/splash_prefab", sprite(new GameObject("splash_prefab"), "splash").gameObject);
		Resources.Add("Prefabs/PlayerPrefab", player("PlayerPrefab", 1));
		playerPrefabs = new List<GameObject>();
		for (var i = 1; i <= 4; i++) {
			playerPrefabs.Add(player("Player" + i, i));
			Resources.Add("Prefabs/Player" + i, playerPrefabs[i - 1]);
		}
	}

	private static GameObject player(string name, int monkey) {
		var player = new GameObject(name) { tag = "Player" };
		sprite(player, "monkey" + monkey);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>();
		player.AddComponent<PlayerInput>();
		player.AddComponent<PlayerMovement>().speed = 3;
		player.AddComponent<Player>();
		player.AddComponent<DestroyedEmitter>();
		sprite(at("Shield", 0, 0, player.transform), "Sheild").gameObject.AddComponent<ShieldScript>();
		return player;
	}

	private static void app() {
		var wrapper = new GameObject("GameWrapper");
		wrapper.AddComponent<Wrapper>();
		wrapper.AddComponent<Players>();
	}

	private static void lobby() {
		for (var i = 1; i <= 4; i++) {
			var label = new GameObject("Player" + i + "Status");
			label.AddComponent<Text>().text = "Player " + i;
			label.AddComponent<PlayerInput>().playerID = i;
			label.AddComponent<PlayerJoinStatus>();
		}
		var manager = new GameObject("GameStartManager").AddComponent<GameStartManager>();
		manager.countdownLabel = new GameObject("Countdown").AddComponent<Text>();
		manager.pressToStartLabel = new GameObject("PressToStart").AddComponent<Text>();
		manager.pressToStartLabel.text = "Press start to play";
	}

	private static void game() {
		boss();
		var manager = new GameObject("PlayerManager");
		manager.AddComponent<PlayerManager>().playerPrefabs = playerPrefabs;
		manager.AddComponent<Spawns>();
		at("Spawn1", -2, 0, manager.transform);
		at("Spawn2", 2, 0, manager.transform);
		at("Spawn3", 0, 2, manager.transform);
		at("Spawn4", 0, -2, manager.transform);
		manager.AddComponent<GameManager>();
		at("PickUpSpawner", 0, 0).AddComponent<PickUpSpawner>();

		var note = at("Note", 0, -4);
		note.AddComponent<SpawnRandomNote>().materials = new[] { new Material { name = "note1" }, new Material { name = "note2" } };
		note.AddComponent<SimpleForwardMovement>();
		note.AddComponent<Rigidbody2D>().drag = 1;
		var particles = at("NoteParticles", 0, 0, note.transform);
		particles.AddComponent<ParticleSystem>();
		particles.AddComponent<ParticleSystemRenderer>();

		var water = new GameObject("Water");
		water.AddComponent<watermanager>();
		var tile = at("WaterTile", 0, 0, water.transform);
		tile.AddComponent<TileSprite>();
		tile.AddComponent<Animator>().enabled = false;
		sprite(tile, "water");
	}

	private static void winScreen() {
		new GameObject("Text").AddComponent<Text>();
		var players = new GameObject("Players");
		for (var i = 1; i <= 4; i++)
			sprite(at("Player" + i, 2 * i - 5, 0, players.transform), "monkey" + i).enabled = false;
		button("PlayAgainButton", "Play Again");
		button("MainMenuButton", "Main Menu");
		new GameObject("WinScreenManager").AddComponent<WinScreenManager>();
	}

	private static void mainMenu() {
		button("PlayGameButton", "Play");
		new GameObject("MainMenuManager").AddComponent<MainMenuManager>();
	}

	private static void sandbox() {
		boss();
		at("Spawner", 1, 1).AddComponent<Spawner>();
		at("PickUpSpawner", 0, 0).AddComponent<PickUpSpawner>();
	}

	private static void boss() {
		sprite(new GameObject("Boss"), "boss");
	}

	private static void button(string name, string label) {
		var button = new GameObject(name);
		button.AddComponent<Button>();
		button.AddComponent<Text>().text = label;
	}

	private static GameObject at(string name, float x, float y, Transform parent = null) {
		var o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	private static SpriteRenderer sprite(GameObject o, string name) {
		var renderer = o.AddComponent<SpriteRenderer>();
		renderer.sprite = new Sprite { name = name };
		return renderer;
	}
}
