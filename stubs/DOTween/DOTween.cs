// Stand-in for DOTween (DG.Tweening), a Unity tween plug-in that no registry serves: tweens advance
// each frame by Time.deltaTime, take their start value when they start, end exactly on the end
// value and then call OnComplete once.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, InQuad, OutQuad, InExpo, OutExpo }
    public enum LoopType { Restart, Yoyo }
    public delegate void TweenCallback();

    public class Tween
    {
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal Action begin;
        internal Action<float> apply;
        internal float elapsed;
        internal bool started, killed, paused;

        internal static float Eased(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                default: return -t * (t - 2);
            }
        }

        bool TargetGone => target is UnityEngine.Object o && (!o || o is Component c && !c.gameObject);

        internal void Advance(float dt)
        {
            if (killed || paused) return;
            if (TargetGone) { killed = true; return; }
            if (!started) { started = true; begin?.Invoke(); }
            elapsed += dt;
            if (loops != -1 && elapsed >= duration * loops - 1e-4f)
            {
                Complete();
                return;
            }
            int loop = (int)(elapsed / duration);
            float t = (elapsed - loop * duration) / duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
            apply?.Invoke(Eased(ease, t));
        }

        internal void Complete()
        {
            if (killed) return;
            if (!started) { started = true; begin?.Invoke(); }
            bool back = loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0;
            apply?.Invoke(back ? 0 : 1);
            killed = true;
            try { onComplete?.Invoke(); } catch (Exception e) { Engine.Report(e); }
        }

        internal void Kill(bool complete = false)
        {
            if (complete) Complete();
            killed = true;
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static void Advance(float dt)
        {
            foreach (var t in tweens.ToArray())
            {
                try { t.Advance(dt); }
                catch (Exception e) { Engine.Report(e); }
            }
            tweens.RemoveAll(t => t.killed);
        }

        public static int Kill(object target, bool complete = false)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (!t.killed && ReferenceEquals(t.target, target)) { t.Kill(complete); n++; }
            return n;
        }

        internal static Tweener To(object target, float duration, Action begin, Action<float> apply)
        {
            var t = new Tweener { target = target, duration = duration, begin = begin, apply = apply };
            tweens.Add(t);
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
    }

    public static class ShortcutExtensions
    {
        static float Mix(float a, float b, float e) => a + (b - a) * e;

        /// <summary>
        /// The snapping argument is ignored here. In DOTween, true rounds the tweened values to
        /// whole numbers.
        /// </summary>
        public static Tweener DOAnchorPosX(this RectTransform rt, float endValue, float duration, bool snapping = false)
        {
            float from = 0;
            return DOTween.To(rt, duration, () => from = rt.anchoredPosition.x, e => rt.anchoredPosition = new Vector2(Mix(from, endValue, e), rt.anchoredPosition.y));
        }

        public static Tweener DOAnchorPosY(this RectTransform rt, float endValue, float duration, bool snapping = false)
        {
            float from = 0;
            return DOTween.To(rt, duration, () => from = rt.anchoredPosition.y, e => rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, Mix(from, endValue, e)));
        }

        public static Tweener DOAnchorPos(this RectTransform rt, Vector2 endValue, float duration, bool snapping = false)
        {
            Vector2 from = Vector2.zero;
            return DOTween.To(rt, duration, () => from = rt.anchoredPosition, e => rt.anchoredPosition = new Vector2(Mix(from.x, endValue.x, e), Mix(from.y, endValue.y, e)));
        }

        public static Tweener DOMove(this Transform tr, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return DOTween.To(tr, duration, () => from = tr.position, e => tr.position = Vector3.Lerp(from, endValue, e));
        }

        public static Tweener DOScale(this Transform tr, float endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return DOTween.To(tr, duration, () => from = tr.localScale, e => tr.localScale = Vector3.Lerp(from, new Vector3(endValue, endValue, endValue), e));
        }

        public static Tweener DOLocalRotateQuaternion(this Transform tr, Quaternion endValue, float duration)
        {
            Quaternion from = Quaternion.identity;
            return DOTween.To(tr, duration, () => from = tr.localRotation, e => tr.localRotation = Quaternion.Lerp(from, endValue, e));
        }

        public static Tweener DORotateQuaternion(this Transform tr, Quaternion endValue, float duration)
        {
            Quaternion from = Quaternion.identity;
            return DOTween.To(tr, duration, () => from = tr.rotation, e => tr.rotation = Quaternion.Lerp(from, endValue, e));
        }

        public static Tweener DOFade(this Image image, float endValue, float duration)
        {
            float from = 0;
            return DOTween.To(image, duration, () => from = image.color.a, e => { var c = image.color; c.a = Mix(from, endValue, e); image.color = c; });
        }

        public static Tweener DOFillAmount(this Image image, float endValue, float duration)
        {
            float from = 0;
            return DOTween.To(image, duration, () => from = image.fillAmount, e => image.fillAmount = Mix(from, endValue, e));
        }

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }

    /// <summary>
    /// The tween set up on an object in the editor: a timer of duration times loops (-1 forever) that
    /// starts when its object is first enabled (autoPlay) and fires onComplete when its loops end.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public float duration = 1;
        public int loops = 1;
        public bool autoPlay = true;
        public UnityEvent onComplete = new UnityEvent();
        Tween tween;

        void OnEnable()
        {
            if (tween == null && autoPlay) DORestart();
        }

        void Create()
        {
            tween?.Kill();
            // The tween has no begin or apply actions, so it changes nothing on screen. DOTween's
            // component animates the property set in the editor, such as position, scale or
            // colour.
            tween = DOTween.To(this, duration, null, null).SetLoops(loops).OnComplete(() => onComplete.Invoke());
        }

        public void DORestart() => DORestart(false);
        /// <summary>
        /// fromHere is ignored, and each restart just makes a fresh timer. In DOTween, true starts
        /// a relative tween from the object's current value.
        /// </summary>
        public void DORestart(bool fromHere) { Create(); }
        public void DOPause() { if (tween != null) tween.paused = true; }
        public void DOPlay()
        {
            if (tween == null) Create();
            tween.paused = false;
        }
        public bool IsPlaying => tween != null && !tween.killed && !tween.paused;
    }
}
