using UnityEngine;

/// <summary>
/// On a drawing book's model: wears the coloured-in page as its texture and plays its animation
/// when touched. It runs DrawBookControl's wireframe-reset waits on itself, so they end with the
/// model: both whenever the page is lost, and the one after the animation when that ends (each
/// wait checks its own conditions).
/// </summary>
public class DrawBookModelControl : MonoBehaviour
{
    private Animation playing;
    private bool isAnimating;
    private bool wasTracking = true;

    void Update()
    {
        DrawBookControl drawBook = GameGlobal.m_drawbookcontrol;
        if (isAnimating && (playing == null || !playing.isPlaying))
        {
            isAnimating = false;
            drawBook.SetIsAnimationAllStop();
            StopAllCoroutines();
            StartCoroutine(drawBook.JudgeIfNeedToResetWireframeMarker());
        }
        if (wasTracking && !drawBook.isTracking)
        {
            StopAllCoroutines();
            StartCoroutine(drawBook.JudgeIfNeedToResetWireframeMarkerBeforeTouch());
            StartCoroutine(drawBook.JudgeIfNeedToResetWireframeMarker());
        }
        wasTracking = drawBook.isTracking;
    }

    public void TouchModelEvent()
    {
        playing = ModelAnimationTouchControl.PlayTouch(gameObject, "TheCollider", null);
        isAnimating = true;
    }

    public void ResetRendererMaterial(Texture2D texture)
    {
        foreach (Renderer part in GetComponentsInChildren<Renderer>())
        {
            part.material.mainTexture = texture;
        }
    }
}
