/*
 * Declares an abstract float tween on TweenFromTo<float> that overrides OnTween(float factor).
 */
using System.Runtime.CompilerServices;

namespace GALRIDOR
{
    public abstract class TweenFloat : TweenFromTo<float>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnTween(float factor)
        {
        }
    }
}
