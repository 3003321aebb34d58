// Stand-in for NGUI's tweens: PlayForward and PlayReverse move the transform between from and to
// over duration, after delay; a finished tween disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay;
    float factor;
    float startTime;
    int direction;

    public void PlayForward()
    {
        Play(1);
    }

    public void PlayReverse()
    {
        Play(-1);
    }

    void Play(int towards)
    {
        direction = towards;
        startTime = Time.time + delay;
        enabled = true;
    }

    void Update()
    {
        if (direction == 0 || Time.time < startTime)
        {
            return;
        }
        factor = duration > 0 ? Mathf.Clamp01(factor + direction * Time.deltaTime / duration) : (direction + 1) / 2;
        Apply(factor);
        if (factor == 0 || factor == 1)
        {
            direction = 0;
            enabled = false;
        }
    }

    protected abstract void Apply(float f);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float f)
    {
        // This stub sets the world position; NGUI's TweenPosition sets localPosition unless its
        // worldSpace option is on.
        transform.position = Vector3.Lerp(from, to, f);
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float f)
    {
        transform.eulerAngles = Vector3.Lerp(from, to, f);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1, 1, 1);
    public Vector3 to = new Vector3(1, 1, 1);

    protected override void Apply(float f)
    {
        transform.localScale = Vector3.Lerp(from, to, f);
    }
}
