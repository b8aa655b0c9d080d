/*
 * Draws a full-screen texture tinted with a changing black alpha. It fades in from black when the
 * scene starts and fades out to black when FadeScreen is called. isFading gates drawing: the
 * fade-in clears it when done, but the fade-out leaves it set, so the screen stays black until the
 * scene changes.
 */
using UnityEngine;
using System.Collections;

public class ScreenFader : MonoBehaviour {

    public Texture FadeTexture;
    public float fadeInTime = 2;
    public float fadeOutTime = 0.1f;

    /// <summary>
    /// A 0 to 1 rect fills the screen under the orthographic projection loaded in draw.
    /// </summary>
    private Rect normalRect = new Rect(0, 0, 1, 1);
    private Color fadeColor = new Color(0, 0, 0, 1);
    private bool isFading = false;

    public void FadeScreen()
    {
        // Stopping by name works because Start launches FadeIn by name, and it stops both
        // coroutines from writing fadeColor.a at once.
        StopCoroutine("FadeIn");
        StartCoroutine(FadeOut());
    }

    void Start()
    {
        StartCoroutine("FadeIn");
    }

    IEnumerator FadeIn()
    {
        float elapsedTime = 0.0f;

        isFading = true;
        while (elapsedTime < fadeInTime)
        {
            yield return new WaitForEndOfFrame();
            elapsedTime += Time.deltaTime;
            // With the default 2 seconds, alpha reaches 0.5 after one second and 0 at the end.
            fadeColor.a = 1.0f - Mathf.Clamp01(elapsedTime / fadeInTime);
        }
        isFading = false;
    }

    IEnumerator FadeOut()
    {
        float elapsedTime = 0.0f;

        isFading = true;
        while (elapsedTime < fadeOutTime)
        {
            yield return new WaitForEndOfFrame();
            elapsedTime += Time.deltaTime;
            fadeColor.a = Mathf.Clamp01(elapsedTime / fadeOutTime);
        }
    }

    void OnRenderObject()
    {
        // Each render callback starts a coroutine that waits for the end of the frame, so the
        // overlay draws over what was rendered.
        StartCoroutine(draw());
    }

    IEnumerator draw()
    {
        if (isFading)
        {
            yield return new WaitForEndOfFrame();
            GL.PushMatrix();
            GL.LoadOrtho();
            Graphics.DrawTexture(normalRect, FadeTexture, normalRect, 0, 0, 0, 0, fadeColor);
            GL.PopMatrix();
        }
    }
	
}
