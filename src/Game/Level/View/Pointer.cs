using UnityEngine;

namespace Arithmagic.Game.Level.View
{
    /// <summary>
    /// The tutorial's pointing hand; Point instantiates it on the object to point at.
    /// </summary>
    public class Pointer : MonoBehaviour
    {
    }
}
