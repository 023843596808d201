/*
 * Unity asset pairing a sprite with a shared mesh, both exposed read-only; the sprite field still
 * loads data saved under its former name.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Anima2D
{

    public class SpriteMesh : ScriptableObject
    {
        public const int api_version = 4;

        [SerializeField][HideInInspector]
        int m_ApiVersion = 0;

        [SerializeField][FormerlySerializedAs("sprite")]
        Sprite m_Sprite;

        [SerializeField]
        Mesh m_SharedMesh;

        public Sprite sprite { get { return m_Sprite; } }
        public Mesh sharedMesh { get { return m_SharedMesh; } }
    }
}
