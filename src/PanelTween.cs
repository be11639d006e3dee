/*
 * Fades an NGUI panel's alpha with TweenAlpha and keeps its object alive across scene loads. Each
 * fade first disables the tween this component started last, so a new fade takes over from the
 * current alpha. ShowGuis fades every PanelTween in the scene out and then fades the given ones
 * back in.
 */
using UnityEngine;

public class PanelTween : ALRORIO
{
    const float TRANSITION_SPEED = 0.7f;

    UIPanel panel;
    TweenAlpha ta;

    /// <summary>
    /// True whenever alpha is above 0, including partway through a fade out.
    /// </summary>
    public bool IsVisible
    {
        get { return panel.alpha > 0; }
    }

    float Alpha
    {
        get { return panel.alpha; }
        set { panel.alpha = value; }
    }

    protected override void Awake()
    {
        base.Awake();

        DontDestroyOnLoad(this);
        panel = GetComponent<UIPanel>();
        // Panels start hidden.
        SetAlpha(0.0f);
    }

    void OnLevelWasLoaded()
    {
        // Fetches the UIPanel again after each scene load, because the object outlives the scene.
        panel = GetComponent<UIPanel>();
    }

    public void SetAlpha(float alpha)
    {
        StopIfRunning();
        panel.alpha = alpha;
    }

    public void FadePanelToAlpha(float targetAlpha, float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        ta.from = Alpha;
        ta.to = targetAlpha;
    }


    public void FadePanelIn(float time = TRANSITION_SPEED)
    {
        StopIfRunning();

        ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        if (gameObject != null) { ta.from = Alpha; }
        ta.to = 1f;
    }

    public void FadePanelOut(float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        ta.from = Alpha;
        ta.to = 0f;
    }

    public void FadePanelOutIn()
    {
        SetAlpha(0f);
        FadePanelIn(TRANSITION_SPEED);
    }

    /// <summary>
    /// Disabling the last tween keeps two fades from driving the same alpha at once.
    /// </summary>
    void StopIfRunning()
    {
        if (ta != null)
            ta.enabled = false;
    }

    public static void FadeInAShitTonne(params PanelTween[] pts)
    {
        foreach (PanelTween pt in pts)
            pt.FadePanelIn(TRANSITION_SPEED);
    }

    public static void FadeOutAShitTonne(params PanelTween[] pts)
    {
        foreach (PanelTween pt in pts)
            pt.FadePanelOut(TRANSITION_SPEED);
    }

    /// <summary>
    /// Order matters: a listed panel first gets the fade out, then its FadePanelIn stops that tween
    /// and fades in from the current alpha.
    /// </summary>
    public static void ShowGuis(params PanelTween[] pts)
    {
        FadeAllOut();
        FadeInAShitTonne(pts);
    }

    public static void FadeAllOut()
    {
        foreach (PanelTween pt in FindObjectsOfType<PanelTween>())
            pt.FadePanelOut(TRANSITION_SPEED);
    }
}
