/*
 * Runs the one-time app setup on its first Start: stores the system language, creates persistent
 * ad, video and fade objects, initializes Sound, then destroys itself.
 */
using UnityEngine;

public class Initializer : MonoBehaviour {

	public static bool isInitialized = false;
	public static string language;

	void Start()
	{
		// A copy in a later scene returns at once and is not destroyed.
		if (isInitialized){
            return;
        }

		//言語を取得
		Time.timeScale = 1f;
		language = Application.systemLanguage.ToString();
		isInitialized = true;

		GameObject adController = new GameObject ("AdController");
		adController.AddComponent<AdController> ();
		DontDestroyOnLoad (adController);

		GameObject videoScript = new GameObject("VideoScript");
		videoScript.AddComponent<VideoScript>();
		DontDestroyOnLoad (videoScript);

		GameObject blackFadeIn = Instantiate (Resources.Load ("Prefabs/BlackOut")) as GameObject;
		DontDestroyOnLoad (blackFadeIn);
		Sound.Initialize ();
		Destroy (gameObject);
	}

	public enum PlatformMode {
		Auto,
		Editor,
		Android,
		iOS,
	}

	private static PlatformMode _platformMode;
	public static PlatformMode platformMode {
		get {
            // Always reports Android; a value set is stored in the field but is not read back
            // here.
            return PlatformMode.Android;
        }
		set {
			_platformMode = value;
		}
	}
}
