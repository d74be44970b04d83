/*
 * A fader over the screen: its full-screen Image moves toward clear, or toward dimmed while
 * fadeState is Pausa. It counts unscaled time, since a failure stops the clock.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenFader : MonoBehaviour {
	public enum FadeState { Clear, Pausa }

	public FadeState fadeState;
	public Image fadeImage;
	public float fadeSpeed = 1.5f;
	public float pausaAlpha = 0.7f;

	void Update () {
		float alpha = fadeState == FadeState.Pausa ? pausaAlpha : 0;
		fadeImage.color = Color.Lerp (fadeImage.color, new Color (0, 0, 0, alpha), fadeSpeed * Time.unscaledDeltaTime);
	}
}
