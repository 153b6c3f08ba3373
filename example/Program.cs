// The example host: starts the game's scenes and plays them from commands on standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.start(args.Length > 0 ? args[0] : "_app");
string line;
while ((line = Console.ReadLine()) != null) {
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try {
		switch (words.Length > 0 ? words[0] : line) {
			case "press":
				Input.Press(words[1]);
				break;
			case "axis":
				Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
				break;
			case "click":
				GameObject.Find(words[1]).GetComponent<Button>().onClick.Invoke();
				break;
			case "wait":
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				show();
				break;
			default:
				Console.Error.WriteLine("unknown command: " + line);
				break;
		}
	} catch (Exception e) {
		Console.Error.WriteLine(line + ": " + e.Message);
	}
}

static void show() {
	Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
	foreach (var o in Engine.objects) {
		var text = o.GetComponent<Text>();
		if (text != null)
			Console.WriteLine($"  {o.name}: \"{text.text}\"");
		var sprite = o.GetComponent<SpriteRenderer>();
		if (sprite != null && sprite.enabled)
			Console.WriteLine($"  {o.name}: sprite {sprite.sprite?.name} at {o.transform.position}");
		var particles = o.GetComponent<ParticleSystem>();
		if (particles != null)
			Console.WriteLine($"  {o.name}: particles {o.GetComponent<ParticleSystemRenderer>()?.material?.name} {particles.main.startColor}");
		var animator = o.GetComponent<Animator>();
		if (animator != null)
			Console.WriteLine($"  {o.name}: animator " + (animator.enabled ? "on" : "off"));
	}
	if (Button.selected != null)
		Console.WriteLine("  selected: " + Button.selected.gameObject.name);
}
