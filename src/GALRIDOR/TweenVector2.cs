/*
 * Declares an abstract Vector2 tween on TweenFromTo<Vector2>, with public toggleX and toggleY
 * flags and an OnTween(float) override.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace GALRIDOR
{
    public abstract class TweenVector2 : TweenFromTo<Vector2>
    {
        public bool toggleX;

        public bool toggleY;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnTween(float factor)
        {
        }
    }
}
