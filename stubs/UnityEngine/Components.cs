// Stand-in for Unity's built-in components: an orthographic Camera, 2D physics without forces or
// gravity (box colliders scaled by their transform, rotation ignored; contacts are found by the
// player loop), and renderers and Animation that only keep their state.
using System;
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get { return Engine.Components<Camera>().FirstOrDefault(camera => camera.enabled && camera.gameObject.activeInHierarchy && camera.gameObject.tag == "MainCamera"); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var unitsPerPoint = 2f * orthographicSize / Screen.height;
            var origin = transform.position;
            return new Vector3(origin.x + (position.x - Screen.width / 2f) * unitsPerPoint,
                origin.y + (position.y - Screen.height / 2f) * unitsPerPoint, origin.z + position.z);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal abstract Vector2 Center { get; }

        internal abstract Vector2 Extents { get; }

        public bool OverlapPoint(Vector2 point)
        {
            return Math.Abs(point.x - Center.x) <= Extents.x && Math.Abs(point.y - Center.y) <= Extents.y;
        }

        internal bool Overlaps(Collider2D other)
        {
            return Math.Abs(Center.x - other.Center.x) < Extents.x + other.Extents.x
                && Math.Abs(Center.y - other.Center.y) < Extents.y + other.Extents.y;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        internal override Vector2 Center
        {
            get { return new Vector2(transform.position.x + offset.x * transform.localScale.x, transform.position.y + offset.y * transform.localScale.y); }
        }

        internal override Vector2 Extents
        {
            get { return new Vector2(Math.Abs(size.x * transform.localScale.x) / 2f, Math.Abs(size.y * transform.localScale.y) / 2f); }
        }
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public sealed class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
    }

    public class Collision2D
    {
        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public Collider2D collider { get; }
    }

    public sealed class SpriteRenderer : Component
    {
    }

    public sealed class LineRenderer : Component
    {
        public Color startColor;
        public Color endColor;
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public sealed class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public bool Play()
        {
            return isPlaying = true;
        }

        public bool Play(PlayMode mode)
        {
            return Play();
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
