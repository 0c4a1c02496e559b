// Stand-in for DOTween's shortcut extensions on Transform, Rigidbody, Material and Component.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static readonly System.Random random = new System.Random();

        static Tweener Make(object target, float duration, Action startup, Action<float> apply)
        {
            return TweenManager.Add(new ClosureTweener(target, duration, startup, apply));
        }

        static float Lerp(float a, float b, float p)
        {
            return a + (b - a) * p;
        }

        /// <summary>
        /// Has no snapping parameter, unlike DOTween's DOMove family, which can round the values to
        /// whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return Make(target, duration, () => start = target.position,
                p => target.position = Vector3.LerpUnclamped(start, endValue, p));
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            return Make(target, duration, () => start = target.position.x, p =>
            {
                Vector3 v = target.position;
                v.x = Lerp(start, endValue, p);
                target.position = v;
            });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            return Make(target, duration, () => start = target.position.y, p =>
            {
                Vector3 v = target.position;
                v.y = Lerp(start, endValue, p);
                target.position = v;
            });
        }

        public static Tweener DOMoveZ(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            return Make(target, duration, () => start = target.position.z, p =>
            {
                Vector3 v = target.position;
                v.z = Lerp(start, endValue, p);
                target.position = v;
            });
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return Make(target, duration, () => start = target.localPosition,
                p => target.localPosition = Vector3.LerpUnclamped(start, endValue, p));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            return Make(target, duration, () => start = target.localPosition.x, p =>
            {
                Vector3 v = target.localPosition;
                v.x = Lerp(start, endValue, p);
                target.localPosition = v;
            });
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration)
        {
            float start = 0f;
            return Make(target, duration, () => start = target.localPosition.z, p =>
            {
                Vector3 v = target.localPosition;
                v.z = Lerp(start, endValue, p);
                target.localPosition = v;
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return Make(target, duration, () => start = target.localScale,
                p => target.localScale = Vector3.LerpUnclamped(start, endValue, p));
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, endValue, duration, mode, false);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, endValue, duration, mode, true);
        }

        static Tweener Rotate(Transform target, Vector3 endValue, float duration, RotateMode mode, bool local)
        {
            Quaternion startRot = Quaternion.identity;
            Vector3 startEuler = Vector3.zero;
            Quaternion endRot = Quaternion.Euler(endValue);
            Action startup = () =>
            {
                startRot = mode == RotateMode.WorldAxisAdd ? target.rotation : local ? target.localRotation : target.rotation;
                startEuler = local ? target.localEulerAngles : target.eulerAngles;
            };
            Action<float> apply = p =>
            {
                switch (mode)
                {
                    case RotateMode.FastBeyond360:
                        if (local) target.localEulerAngles = Vector3.LerpUnclamped(startEuler, endValue, p);
                        else target.eulerAngles = Vector3.LerpUnclamped(startEuler, endValue, p);
                        break;
                    case RotateMode.WorldAxisAdd:
                        target.rotation = Quaternion.Euler(endValue * p) * startRot;
                        break;
                    case RotateMode.LocalAxisAdd:
                        if (local) target.localRotation = startRot * Quaternion.Euler(endValue * p);
                        else target.rotation = startRot * Quaternion.Euler(endValue * p);
                        break;
                    default:
                        if (local) target.localRotation = Quaternion.SlerpUnclamped(startRot, endRot, p);
                        else target.rotation = Quaternion.SlerpUnclamped(startRot, endRot, p);
                        break;
                }
            };
            return Make(target, duration, startup, apply);
        }

        // Arcs numJumps times between the start and endValue, jumpPower above the straight line.
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            if (numJumps < 1) numJumps = 1;
            Vector3 start = Vector3.zero;
            Tweener t = Make(target, duration, () => start = target.position, p =>
            {
                Vector3 v = Vector3.LerpUnclamped(start, endValue, p);
                float c = Math.Min(Math.Max(p, 0f), 1f) * numJumps;
                float s = c - (float)Math.Floor(c);
                if (c >= numJumps) s = 0f;
                // DOTween's DOJump returns a Sequence; here it is a single linear Tweener whose
                // height traces a parabola per jump. With s as the fraction through the current
                // jump, s = 0.5 adds jumpPower and s = 0 or 1 adds nothing, so with 2 jumps, p =
                // 0.25 is the top of the first arc.
                v.y += jumpPower * (1f - (2f * s - 1f) * (2f * s - 1f));
                if (snapping) v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
                target.position = v;
            });
            t.ease = Ease.Linear;
            return t;
        }

        // Shakes the local position through vibrato points a second and ends back where it began.
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            Vector3[] points = new Vector3[n + 1];
            Vector3 dir = RandomDirection();
            for (int i = 1; i < n; i++)
            {
                if (i > 1) dir = Turn(-dir, randomness);
                float decay = fadeOut ? (float)(n - i) / n : 1f;
                points[i] = Vector3.Scale(dir, strength) * decay;
            }
            Vector3 start = Vector3.zero;
            Tweener t = Make(target, duration, () => start = target.localPosition, p =>
            {
                float s = Math.Min(Math.Max(p, 0f), 1f) * n;
                int i = Math.Min((int)s, n - 1);
                Vector3 v = start + Vector3.LerpUnclamped(points[i], points[i + 1], s - i);
                if (snapping) v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
                target.localPosition = v;
            });
            t.ease = Ease.Linear;
            return t;
        }

        static Vector3 RandomDirection()
        {
            double z = random.NextDouble() * 2 - 1;
            double a = random.NextDouble() * Math.PI * 2;
            double r = Math.Sqrt(1 - z * z);
            return new Vector3((float)(r * Math.Cos(a)), (float)(r * Math.Sin(a)), (float)z);
        }

        // Turns dir by a random angle of at most maxDegrees about a random axis across it.
        static Vector3 Turn(Vector3 dir, float maxDegrees)
        {
            Vector3 axis = Vector3.Cross(dir, RandomDirection());
            if (axis.sqrMagnitude < 1e-8f) return dir;
            axis.Normalize();
            double angle = (random.NextDouble() * 2 - 1) * maxDegrees * Math.PI / 180;
            return dir * (float)Math.Cos(angle) + Vector3.Cross(axis, dir) * (float)Math.Sin(angle);
        }

        public static Tweener DOMoveX(this Rigidbody target, float endValue, float duration)
        {
            float start = 0f;
            return Make(target, duration, () => start = target.position.x, p =>
            {
                Vector3 v = target.position;
                v.x = Lerp(start, endValue, p);
                target.MovePosition(v);
            });
        }

        /// <summary>
        /// Has no HasProperty check: DOTween logs a missing property and returns null, while this
        /// stub still builds a tween that reads and writes it.
        /// </summary>
        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
        {
            float start = 0f;
            return Make(target, duration, () => start = target.GetFloat(property),
                p => target.SetFloat(property, Lerp(start, endValue, p)));
        }

        public static Tweener DOColor(this Material target, Color endValue, string property, float duration)
        {
            Color start = Color.clear;
            return Make(target, duration, () => start = target.GetColor(property),
                p => target.SetColor(property, new Color(Lerp(start.r, endValue.r, p), Lerp(start.g, endValue.g, p),
                    Lerp(start.b, endValue.b, p), Lerp(start.a, endValue.a, p))));
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenManager.KillByTarget(target, complete);
        }

        public static int DOKill(this Material target, bool complete = false)
        {
            return TweenManager.KillByTarget(target, complete);
        }
    }
}
