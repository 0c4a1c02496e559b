// Stand-in for DOTween's static entry points (DOTween.To, DOTween.Sequence) and TweenParams.
namespace DG.Tweening
{
    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0f;
            return TweenManager.Add(new ClosureTweener(null, duration,
                () => start = getter(),
                p => setter(start + (endValue - start) * p)));
        }

        public static Sequence Sequence()
        {
            return TweenManager.Add(new Sequence());
        }
    }

    /// <summary>
    /// Keeps only loops, loop type and ease; DOTween's TweenParams also carries delay, id,
    /// callbacks and more.
    /// </summary>
    public class TweenParams
    {
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.Unset;

        public TweenParams SetLoops(int loops, LoopType? loopType = null)
        {
            this.loops = loops;
            if (loopType != null) this.loopType = loopType.Value;
            return this;
        }

        public TweenParams SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }
    }
}
