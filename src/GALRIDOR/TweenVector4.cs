/*
 * Declares an abstract Vector4 tween on TweenFromTo<Vector4>, with public toggleX, toggleY,
 * toggleZ and toggleW flags and an OnTween(float) override.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace GALRIDOR
{
    public abstract class TweenVector4 : TweenFromTo<Vector4>
    {
        public bool toggleX;

        public bool toggleY;

        public bool toggleZ;

        public bool toggleW;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnTween(float factor)
        {
        }
    }
}
