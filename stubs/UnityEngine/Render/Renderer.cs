// Stand-in for the engine's Renderer and MeshRenderer (UnityEngine): which materials an object is
// drawn with, and whether it is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        // Replaced, never written in place, so a copied renderer never shares changes with its original.
        Material[] slots = { Material.Default };

        /// <summary>The first material, made this renderer's own copy on first read (as the engine does).</summary>
        public Material material
        {
            get { return slots.Length > 0 ? OwnedAt(0) : null; }
            set { sharedMaterial = value; }
        }

        public Material sharedMaterial
        {
            get { return slots.Length > 0 ? slots[0] : null; }
            set
            {
                Material[] next = slots.Length > 0 ? (Material[])slots.Clone() : new Material[1];
                next[0] = value;
                slots = next;
            }
        }

        Material OwnedAt(int i)
        {
            Material m = slots[i];
            if (m == null || m.instanceOwner == this)
            {
                return m;
            }
            var copy = new Material(m) { name = m.name + " (Instance)", instanceOwner = this };
            Material[] next = (Material[])slots.Clone();
            next[i] = copy;
            slots = next;
            return copy;
        }
    }

    public class MeshRenderer : Renderer
    {
    }
}
