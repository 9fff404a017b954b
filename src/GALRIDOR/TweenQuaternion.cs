/*
 * Declares an abstract Quaternion tween on TweenFromTo<Quaternion> that overrides OnTween(float
 * factor).
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace GALRIDOR
{
    public abstract class TweenQuaternion : TweenFromTo<Quaternion>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnTween(float factor)
        {
        }
    }
}
