/*
 * Keys spell prefabs by spell type and operator. SpellKey.ToString joins both names, so an Attack
 * spell with Addition reads "AttackAddition", and GameSpells is the asset that maps each key to a
 * RectTransform prefab.
 */
using BRATETEC;
using UnityEngine;

namespace Arithmagic.Game.View
{
    public struct SpellKey
    {
        public SpellType Type;
        public Operator Operator;

        public SpellKey(SpellType type, Operator op)
        {
            this.Type = type;
            this.Operator = op;
        }

        public override string ToString()
        {
            return Type.ToString() + Operator.ToString();
        }
    }
    
    [CreateAssetMenu(fileName = "GameSpells", menuName = "ScriptableObjects/GameSpells")]
    public class GameSpells : PrefabDictionary<SpellKey, RectTransform>
    {
    }
}
