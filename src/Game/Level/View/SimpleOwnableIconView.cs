using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.Game.Level.View
{
    /// <summary>
    /// An ownable's icon with the quantity held.
    /// </summary>
    public class SimpleOwnableIconView : MonoBehaviour
    {
        [SerializeField] private Text quantity;

        public void Initialize(int quantity)
        {
            this.quantity.text = quantity.ToString();
        }
    }
}
