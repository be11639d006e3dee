// Stand-in for NGUI, the UI kit of the game's screens. Not NGUI's code: only the members the game
// calls, written from those calls. Widgets keep their values (the host's "show" prints them); the
// tweens really move alpha and position over their duration, on unscaled time.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}

public class UIPopupList : MonoBehaviour
{
    public string value { get; set; } = "";
}

public class UIButtonScale : MonoBehaviour { }

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public State state;

    public void SetState(State state, bool instant)
    {
        this.state = state;
    }
}

public class UIButton : UIButtonColor
{
    /// <summary>A disabled button shows the Disabled state.</summary>
    public bool isEnabled
    {
        get { return state != State.Disabled; }
        set { SetState(value ? State.Normal : State.Disabled, true); }
    }
}

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    protected float factor;
    protected int direction = 1;

    /// <summary>Starts a tween of type T on the object, adding one if it has none.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.factor = 0;
        tween.direction = 1;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        factor = Mathf01(factor + direction * Time.unscaledDeltaTime / duration);
        Apply(factor);
        if ((direction > 0 && factor >= 1) || (direction < 0 && factor <= 0)) enabled = false;
    }

    static float Mathf01(float f) => f < 0 ? 0 : f > 1 ? 1 : f;

    protected abstract void Apply(float f);
}

/// <summary>Fades the object's panel from one alpha to another.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    protected override void Apply(float f)
    {
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.alpha = from + (to - from) * f;
    }
}

/// <summary>Moves the object's local position between from (factor 0) and to (factor 1).</summary>
public class TweenPosition : UITweener
{
    public Vector3 from, to;

    public void PlayForward()
    {
        direction = 1;
        enabled = true;
    }

    public void PlayReverse()
    {
        direction = -1;
        enabled = true;
    }

    protected override void Apply(float f)
    {
        transform.localPosition = from + (to - from) * f;
    }
}

/// <summary>Lays its children out in cells, maxPerLine to a row (0: one row).</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f, cellHeight = 200f;
    public int maxPerLine;

    public void Reposition()
    {
        int i = 0;
        foreach (Transform child in transform)
        {
            int column = maxPerLine > 0 ? i % maxPerLine : i, row = maxPerLine > 0 ? i / maxPerLine : 0;
            child.localPosition = new Vector3(column * cellWidth, -row * cellHeight, 0);
            i++;
        }
    }
}

public static class NGUITools
{
    /// <summary>A copy of the prefab placed under parent at its origin.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        return go;
    }
}
