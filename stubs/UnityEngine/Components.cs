// Stand-in for the Unity engine: the physics and rendering components that the game's scripts use.
// Bodies and colliders are moved and tested by Engine.Step; nothing is drawn.
namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity { get; set; }
		public float drag;

		public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
	}

	// A circle around the object's position.
	public class Collider2D : Behaviour {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	public class Material : Object { }

	public class Animator : Behaviour { }

	public class ParticleSystemRenderer : Behaviour {
		public Material material;
	}

	public class ParticleSystem : Component {
		Color startColor = Color.white;

		public MainModule main => new MainModule { system = this };

		// Writes through to its system.
		public struct MainModule {
			internal ParticleSystem system;

			public Color startColor {
				get => system.startColor;
				set => system.startColor = value;
			}
		}
	}
}
