// Stands in for Unity's 2D physics, rendering and UI components: the members that the game's
// scripts call, and the few that the player needs in place of the editor (marked "host").
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Mass 1, no gravity, no drag.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        internal Vector2 force;

        // A kinematic body takes no force.
        public void AddForce(Vector2 force)
        {
            if (!isKinematic) this.force += force;
        }
    }

    // An axis-aligned box centred on its object.
    public class Collider2D : Behaviour
    {
        // host
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Collider : Component { }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    // With no animation controller, a trigger stays set once set.
    public class Animator : Behaviour
    {
        internal readonly SortedSet<string> triggers = new SortedSet<string>();

        public void SetTrigger(string name) => triggers.Add(name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            // host: a click.
            public void Invoke() => listeners.ForEach(call => call());
        }
    }
}
