using UnityEngine;

namespace GALRIDOR
{
    /// <summary>
    /// A tween between two values of T, driven by a progress factor.
    /// </summary>
    public abstract class TweenFromTo<T> : MonoBehaviour
    {
        public abstract void OnTween(float factor);
    }
}
