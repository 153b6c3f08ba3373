using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the scenes as the example host builds them, through the engine stand-in.
/// </summary>
public class GameTests {

	private static void start(string scene) {
		Scenes.start(scene);
		Engine.Run(0.1f);
	}

	// Players 1 and 2 join in the lobby and start; ends with the Game scene running.
	private static Wrapper startGame() {
		start("_app");
		Input.Press("Player1_Fire1");
		Input.Press("Player2_Fire1");
		Engine.Step();
		Input.Press("Submit");
		Engine.Run(3.1f);
		return find<Wrapper>();
	}

	private static T find<T>() => Object.FindObjectOfType<T>();

	private static string scene() => SceneManager.GetActiveScene().name;

	private static string text(string name) => GameObject.Find(name).GetComponent<Text>().text;

	private static GameObject player(int id) =>
		Object.FindObjectsOfType<PlayerInput>().Single(p => p.playerID == id).gameObject;

	private static Vector2 velocity(GameObject o) => o.GetComponent<Rigidbody2D>().velocity;

	[Fact]
	public void bootKeepsWrapperAndLoadsLobby() {
		start("_app");
		Assert.Equal("Lobby", scene());
		Assert.NotNull(GameObject.Find("GameWrapper").GetComponent<Wrapper>());
	}

	[Fact]
	public void lobbyJoinAndLeave() {
		start("Lobby");
		Input.Press("Player1_Fire1");
		Engine.Step();
		Assert.Equal("Player 1 Joined", text("Player1Status"));
		Assert.Equal("Press start to play", text("PressToStart"));

		Input.Press("Player1_Fire2");
		Engine.Step();
		Assert.Equal("Player 1 Press to join", text("Player1Status"));
		Assert.Equal("", text("PressToStart"));
	}

	[Fact]
	public void lobbyCountsDownAndStartsTheJoinedPlayers() {
		start("_app");
		Input.Press("Player1_Fire1");
		Input.Press("Player2_Fire1");
		Engine.Step();
		Input.Press("Submit");
		Input.Press("Player1_Submit");
		Engine.Step();
		Assert.Equal("3", text("Countdown"));
		Input.Press("Player1_Fire2");
		Input.Press("Player3_Fire1");
		Engine.Run(1);
		Assert.Equal("2", text("Countdown"));
		Assert.Equal("Player 1 Joined", text("Player1Status"));
		Assert.Equal("", text("PressToStart"));
		Engine.Run(1);
		Assert.Equal("1", text("Countdown"));
		Engine.Run(1);

		Assert.Equal("Game", scene());
		var app = find<Wrapper>();
		Assert.Equal(new[] { 1, 2, 3 }, app.GetComponent<Players>().getPlayers());
		Assert.Equal(new int?[] { 0, 0, 0, null }, new[] { app.player1Score, app.player2Score, app.player3Score, app.player4Score });
	}

	[Fact]
	public void lobbyWithoutWrapperDoesNotStart() {
		start("Lobby");
		Input.Press("Player1_Fire1");
		Engine.Step();
		Input.Press("Submit");
		Engine.Run(3.1f);
		Assert.StartsWith("You need to start with _app scene", text("PressToStart"));
		Assert.Equal("Lobby", scene());
	}

	[Fact]
	public void mainMenuPlayLoadsGame() {
		start("MainMenu");
		GameObject.Find("PlayGameButton").GetComponent<Button>().onClick.Invoke();
		Engine.Step();
		Assert.Equal("Game", scene());
	}

	[Fact]
	public void playerWalkingOffLosesTheRoundUntilTheWinScreen() {
		var app = startGame();
		Input.SetAxis("Player2_Horizontal", 1);
		Engine.Run(1.2f);
		Assert.Equal(1, app.player1Score);
		Assert.Equal(0, app.player2Score);
		Assert.Equal("Game", scene());

		Engine.Run(4.8f);
		Assert.Equal(5, app.player1Score);
		Assert.Equal("WinScreen", scene());
	}

	[Fact]
	public void movementFollowsTheAxesUntilKnockedBack() {
		start("Game");
		var monkey = player(1);
		Input.SetAxis("Player1_Horizontal", 0.3f);
		Input.SetAxis("Player1_Vertical", 0.4f);
		Engine.Step();
		Assert.Equal(0.9f, velocity(monkey).x, 4);
		Assert.Equal(1.2f, velocity(monkey).y, 4);

		monkey.GetComponent<PlayerMovement>().ApplyKnockback(new Vector2(5, 0), 1);
		Engine.Run(0.5f);
		Assert.True(velocity(monkey).x > 1.5f && velocity(monkey).y == 0);
		Engine.Run(0.6f);
		Assert.Equal(1.2f, velocity(monkey).y, 4);
	}

	[Fact]
	public void shieldIsCarriedAndUsedAndTheSpawnerRefills() {
		start("Game");
		var item = find<PowerUpBase>();
		Assert.Equal(find<PickUpSpawner>().transform.position, item.transform.position);
		item.setItemType(8);
		var monkey = player(1).GetComponent<Player>();
		Input.SetAxis("Player1_Horizontal", 1);
		Engine.Run(0.5f);
		Input.SetAxis("Player1_Horizontal", 0);
		Assert.True(monkey.getItem() == item);
		Assert.False(find<PickUpSpawner>().pickupSpawned);

		Input.Press("Player1_Fire1");
		Engine.Step();
		Assert.True(monkey.GetComponentInChildren<ShieldScript>().GetComponent<SpriteRenderer>().enabled);
		Assert.True(item == null && monkey.getItem() == null);

		Engine.Run(9.1f);
		Assert.True(monkey.getItem() != null);
	}

	[Fact]
	public void thrownRockKnocksBackAnotherPlayerButNotTheThrower() {
		startGame();
		var rock = find<PowerUpBase>();
		rock.setItemType(0);
		Input.SetAxis("Player1_Horizontal", 1);
		Engine.Run(0.5f);
		Input.Press("Player1_Fire1");
		Engine.Run(0.3f);
		Assert.True(velocity(player(2)).x > 2);

		Engine.Run(1.5f);
		Assert.Equal(new Vector2(3, 0), velocity(player(1)));
		Input.SetAxis("Player1_Horizontal", 0);
		Assert.Equal(Vector2.zero, velocity(rock.gameObject));
		Assert.True(rock != null);

		rock.transform.position = new Vector3(6, 0, 0);
		Engine.Run(0.7f);
		Assert.True(rock == null);
	}

	[Fact]
	public void winScreenShowsTheWinnerAndOffersMainMenuOrPlayAgain() {
		start("_app");
		var app = find<Wrapper>();
		app.GetComponent<Players>().setPlayers(new List<int> { 1, 2 });
		app.player1Score = 5;
		app.player2Score = 0;
		SceneManager.LoadScene("WinScreen");
		Engine.Run(0.1f);
		Assert.Equal("Monkey 1 wins!", text("Text"));
		Assert.True(GameObject.Find("Player1").GetComponent<SpriteRenderer>().enabled);
		Assert.False(GameObject.Find("Player2").GetComponent<SpriteRenderer>().enabled);

		Input.SetAxis("Player2_Horizontal", 1);
		Input.Press("Player2_Fire1");
		Engine.Run(1.9f);
		Assert.Equal(new int?[] { null, null }, new[] { app.player1Score, app.player2Score });
		Assert.Equal("WinScreen", scene());
		Engine.Run(0.2f);
		Assert.Equal("MainMenu", scene());

		app.player1Score = 5;
		app.player2Score = 0;
		SceneManager.LoadScene("WinScreen");
		Engine.Step();
		Input.SetAxis("Player2_Horizontal", -1);
		Input.Press("Player1_Fire1");
		Engine.Run(2.1f);
		Assert.Equal(new int?[] { 0, 0 }, new[] { app.player1Score, app.player2Score });
		Assert.Equal("Game", scene());
	}

	[Fact]
	public void sandboxSpawnerSpawnsPlayerOne() {
		start("Sandbox");
		Assert.Equal(GameObject.Find("Spawner").transform.position, player(1).transform.position);
	}

	[Fact]
	public void noteAndWaterTileAnimate() {
		Scenes.start("Game");
		Engine.Run(0.04f);
		var note = find<SpawnRandomNote>();
		Assert.Contains(note.GetComponentInChildren<ParticleSystemRenderer>().material, note.materials);
		Color[] colours = { new Color32(9, 45, 178, 255), Color.red, new Color32(0, 102, 255, 255), new Color32(168, 0, 255, 255), Color.black, new Color32(0, 178, 27, 255) };
		Assert.Contains(note.GetComponentInChildren<ParticleSystem>().main.startColor, colours);
		Assert.True(velocity(note.gameObject).y > 0 && velocity(note.gameObject).x == 0);
		Assert.False(find<Animator>().enabled);
		Engine.Run(0.52f);
		Assert.True(find<Animator>().enabled);
	}

	[Fact]
	public void wrapperScoresStartAtZeroForIdsOneToFour() {
		var app = new GameObject().AddComponent<Wrapper>();
		foreach (var id in new[] { 0, 1, 2, 3, 4, 5 }) {
			app.AddScore(id);
			app.AddScore(id);
		}
		Assert.Equal(new int?[] { 1, 1, 1, 1 }, new[] { app.player1Score, app.player2Score, app.player3Score, app.player4Score });
	}

	[Fact]
	public void playerManagerWithoutWrapperSpawnsOnlyTheDebugPlayer() {
		start("Game");
		Assert.Equal(1, player(1).GetComponent<PlayerInput>().getPlayerId());
		Assert.Single(Object.FindObjectsOfType<Player>());

		Scenes.start("Game");
		Engine.Step();
		find<PlayerManager>().isDebug = false;
		Assert.StartsWith("Missing wrapper", Assert.Throws<UnityException>(Engine.Step).Message);
	}
}
