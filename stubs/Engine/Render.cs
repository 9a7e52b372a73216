// Stand-in for the Unity engine: MeshRenderer, Material and BoxCollider (values only; nothing is drawn or collides).
using System;

namespace UnityEngine
{
    /// <summary>
    /// A material: only its colour.
    /// </summary>
    public class Material : Object
    {
        public Color color { get; set; } = Color.white;

        internal Material() { }

        internal Material(Material source)
        {
            m_name = source.m_name;
            color = source.color;
        }
    }

    /// <summary>
    /// Draws nothing; holds a material.
    /// </summary>
    public class MeshRenderer : Component
    {
        private Material m_material = new Material();
        [NonSerialized] private bool ownMaterial;

        /// <summary>
        /// This renderer's own material: copied on first use, so it is never shared with the
        /// prefab or other clones.
        /// </summary>
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    m_material = new Material(m_material);
                    ownMaterial = true;
                }
                return m_material;
            }
        }
    }

    /// <summary>
    /// A box-shaped collider: size and center in local space. There is no physics.
    /// </summary>
    public class BoxCollider : Component
    {
        public bool enabled { get; set; } = true;
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
    }
}
