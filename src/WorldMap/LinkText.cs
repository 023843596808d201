using UnityEngine;
using UnityEngine.UI;

namespace Arithmagic.WorldMap
{
    /// <summary>
    /// A named link that opens its address when clicked.
    /// </summary>
    public class LinkText : MonoBehaviour
    {
        [SerializeField]
        private Text label;

        public void Initialize(string name, string url)
        {
            label.text = name;
            gameObject.GetOrAddComponent<ButtonWrapper>().SetAction(() => Application.OpenURL(url));
        }
    }
}
