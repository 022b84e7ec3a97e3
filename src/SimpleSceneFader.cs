using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades the screen out to black, then loads the scene. The fade runs in unscaled time, so it ends
/// even while the game is paused.
/// </summary>
public class SimpleSceneFader : MonoBehaviour
{

	float fadeTime = 0.5f;
	float fadedFor = 0f;
	string sceneToLoad;
	Image blackScreen;

	public static void ChangeSceneWithFade (string sceneName)
	{
		GameObject fader = new GameObject ("SceneFader");
		SimpleSceneFader sceneFader = fader.AddComponent<SimpleSceneFader> ();
		sceneFader.sceneToLoad = sceneName;
		sceneFader.blackScreen = fader.AddComponent<Image> ();
		sceneFader.blackScreen.color = new Color (0f, 0f, 0f, 0f);
	}

	void Update ()
	{
		fadedFor += Time.unscaledDeltaTime;
		blackScreen.color = new Color (0f, 0f, 0f, fadedFor < fadeTime ? fadedFor / fadeTime : 1f);
		if (fadedFor >= fadeTime) {
			SceneManager.LoadScene (sceneToLoad);
		}
	}
}
