using UnityEngine;

public class SpawnRandomNote : MonoBehaviour
{

    public Material[] materials;
    /// <summary>
    /// Six colours for random picks. Random.Range(0, 6) returns 0 to 5.
    /// </summary>
    private Color[] colours = new Color[6];

    void Start()
    {
        //creates the colours, used for the particles effect.
        colours[0] = new Color32(9, 45, 178, 255);
        colours[1] = Color.red;
        colours[2] = new Color32(0, 102, 255, 255);
        colours[3] = new Color32(168, 0, 255, 255);
        colours[4] = Color.black;
        colours[5] = new Color32(0, 178, 27, 255);
        AttachRandomSpriteToParticlesystem();
    }

    void FixedUpdate()
    {

    }

    //Attaches the particle effect to the note and selects a random sprite and a random colour
    private void AttachRandomSpriteToParticlesystem()
    {
        var particleRenderer = GetComponentInChildren<ParticleSystemRenderer>();
        // A renderer child needs a non-empty materials array. Range(0, 0) returns 0, which does
        // not index.
        if (particleRenderer != null)
        {
            particleRenderer.material = materials[Random.Range(0, materials.Length)];
        }
        // Requires a ParticleSystem child.
        var system = GetComponentInChildren<ParticleSystem>();
        var main = system.main;
        main.startColor = colours[Random.Range(0, colours.Length)];
    }
}
