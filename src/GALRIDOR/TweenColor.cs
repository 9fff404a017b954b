/*
 * Declares an abstract Color tween on TweenFromTo<Color>, with one public toggle per channel
 * (toggleR, toggleG, toggleB, toggleA) and an OnTween(float) override.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace GALRIDOR
{
    public abstract class TweenColor : TweenFromTo<Color>
    {
        public bool toggleR;

        public bool toggleG;

        public bool toggleB;

        public bool toggleA;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnTween(float factor)
        {
        }
    }
}
