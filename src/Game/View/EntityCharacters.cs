/*
 * ScriptableObject asset mapping string keys to EntityCharacter prefabs, creatable from the asset
 * menu.
 */
using Arithmagic.Game.Common;
using UnityEngine;

namespace Arithmagic.Game.View {
    [CreateAssetMenu(fileName = "EntityCharacters", menuName = "ScriptableObjects/EntityCharacters")]
    public class EntityCharacters : PrefabDictionary<string, EntityCharacter> { }
}
