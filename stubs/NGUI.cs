// Replacement for NGUI, which no registry serves: the widgets (UILabel, UITexture), the tweener
// (UITweener, TweenTransform) and UIDraggableCamera, with the members that the scripts call. A
// TweenTransform really moves its object from `from` to `to` over `duration` seconds of game
// time with its easing and, played once, disables itself at the end. Taps reach a button as the
// message OnClick.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour { }

public class UILabel : UIWidget
{
    public string text = "";
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIDraggableCamera : MonoBehaviour
{
    public static bool itemClick;
}

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseInOut }
    public enum Style { Once }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public float duration = 1;
    float elapsed;

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
        if (method == Method.EaseInOut) t = t * t * (3 - 2 * t);
        Sample(t);
        if (t >= 1 && style == Style.Once) enabled = false;
    }

    protected abstract void Sample(float factor);
}

public class TweenTransform : UITweener
{
    public Transform from, to;

    protected override void Sample(float factor)
    {
        if (from == null || to == null) return;
        transform.position = from.position + (to.position - from.position) * factor;
    }
}
