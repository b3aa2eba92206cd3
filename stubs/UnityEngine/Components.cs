// Stand-in for the Unity engine: the physics, rendering and audio components that the scripts in
// src/ call. Nothing is drawn and no sound is played.
namespace UnityEngine
{
    /// <summary>
    /// Moves its object by velocity each frame; there are no solid collisions.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>
    /// A trigger area; the engine sends the trigger messages to the scripts on both objects.
    /// </summary>
    public abstract class Collider2D : Behaviour
    {
    }

    /// <summary>
    /// A box of size times the object's scale, centred on its position.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    /// <summary>
    /// The colour that a renderer draws with.
    /// </summary>
    public class Material
    {
        public Color color = new Color(1, 1, 1);
    }

    /// <summary>
    /// Something that shows on screen while enabled.
    /// </summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component CopyTo(GameObject owner)
        {
            Renderer copy = (Renderer)base.CopyTo(owner);
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    /// <summary>
    /// A sprite, here a blank placeholder with a colour.
    /// </summary>
    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1);
    }

    /// <summary>
    /// A sound.
    /// </summary>
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// A sound player; with no sound device, Play only records that the clip plays.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
