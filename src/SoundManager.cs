using UnityEngine;

/// <summary>
/// Lives across scene loads and is reached only through the "SoundManager" tag, so exactly one
/// tagged object with an AudioSource must exist before any static Play method runs.
/// </summary>
public class SoundManager : MonoBehaviour {



	// Holds the button click sound clip
	public AudioClip buttonClickSound;
	// Holds the footstep sound clip
	public AudioClip pushForwardSound;
	// Holds the jump sound clip
	public AudioClip jumpSound;
	// Holds the enterred railing sound clip
	public AudioClip enteredRailing;
	//Holds the on railing sound clip
	public AudioClip onRailingSound;
	//Holds the Die sound clip
	public AudioClip dieSound;
	//Holds the Win sound clip
	public AudioClip winSound;
	//Holds the fail sound clip
	public AudioClip failSound;
	//Holds the reborn sound clip
	public AudioClip rebornSound;
	//Holds the star collect sound clip
	public AudioClip starCollectSound;
	//Holds the trophy collect sound clip
	public AudioClip trophyCollectSound;
	//Holds the dialog box sound clip
	public AudioClip dialogBoxSound;


	[HideInInspector]
	public int framesPassed = 0;

	private AudioSource myAudioSource;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this.gameObject);
		myAudioSource = GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update () {
		framesPassed++;
		// Polled every frame so a change to the "IsSound" preference mutes or unmutes within one
		// frame; a missing key counts as sound on.
		if(PlayerPrefs.GetInt("IsSound",1) == 0)
		{
			GetComponent<AudioSource>().volume = 0;
		}
		else
		{
			GetComponent<AudioSource>().volume = 1;
		}
	}





	public static void PlayButtonClickSound()
	{
		// FindGameObjectWithTag runs on every call; with no tagged object the result is null and
		// the next line throws.
		GameObject soundManager = GameObject.FindGameObjectWithTag("SoundManager");
		AudioClip tobePlayedClip = soundManager.GetComponent<SoundManager>().buttonClickSound;
		soundManager.GetComponent<AudioSource>().PlayOneShot(tobePlayedClip); //For play a sound only once like : Victory Sound
	}

	public static void PlayPushForwardSound()
	{
		GameObject soundManager = GameObject.FindGameObjectWithTag("SoundManager");
		AudioClip tobePlayedClip = soundManager.GetComponent<SoundManager>().pushForwardSound;
		soundManager.GetComponent<AudioSource>().PlayOneShot(tobePlayedClip); 
	}


	public static void PlayJumpSound()
	{
		GameObject soundManager = GameObject.FindGameObjectWithTag("SoundManager");
		AudioClip tobePlayedClip = soundManager.GetComponent<SoundManager>().jumpSound;
		soundManager.GetComponent<AudioSource>().PlayOneShot(tobePlayedClip); 
	}

	public static void EnteredRailingSound()
	{
		GameObject soundManager = GameObject.FindGameObjectWithTag("SoundManager");
		AudioClip tobePlayedClip = soundManager.GetComponent<SoundManager>().enteredRailing;
		soundManager.GetComponent<AudioSource>().PlayOneShot(tobePlayedClip); 
	}

	public static void PlayOnRailingSound()
	{
		GameObject soundManager = GameObject.FindGameObjectWithTag("SoundManager");
		AudioClip tobePlayedClip = soundManager.GetComponent<SoundManager>().onRailingSound;
		soundManager.GetComponent<AudioSource>().PlayOneShot(tobePlayedClip); 
	}

	public static void PlayDieSound()
	{
		GameObject soundManager = GameObject.FindGameObjectWithTag("SoundManager");
		AudioClip tobePlayedClip = soundManager.GetComponent<SoundManager>().dieSound;
		soundManager.GetComponent<AudioSource>().PlayOneShot(tobePlayedClip); 
	}

	

	public static void PlayWinSound()
	{
		GameObject soundManager = GameObject.FindGameObjectWithTag("SoundManager");
		AudioClip tobePlayedClip = soundManager.GetComponent<SoundManager>().winSound;
		soundManager.GetComponent<AudioSource>().PlayOneShot(tobePlayedClip); 
	}


	public static void PlayFailSound()
	{
		GameObject soundManager = GameObject.FindGameObjectWithTag("SoundManager");
		AudioClip tobePlayedClip = soundManager.GetComponent<SoundManager>().failSound;
		soundManager.GetComponent<AudioSource>().PlayOneShot(tobePlayedClip); 
	}

	public static void PlayRebornSound()
	{
		GameObject soundManager = GameObject.FindGameObjectWithTag("SoundManager");
		AudioClip tobePlayedClip = soundManager.GetComponent<SoundManager>().rebornSound;
		soundManager.GetComponent<AudioSource>().PlayOneShot(tobePlayedClip); 
	}

	public static void PlayStarCollectedSound()
	{
		GameObject soundManager = GameObject.FindGameObjectWithTag("SoundManager");
		AudioClip tobePlayedClip = soundManager.GetComponent<SoundManager>().starCollectSound;
		
		// Pitch is shared by the whole AudioSource, so any other clip started during this window
		// also plays at double pitch.
		soundManager.GetComponent<AudioSource>().pitch = 2f;
		// Pitch 2 plays the clip twice as fast, so resetting after half of its length restores
		// normal pitch once the clip has ended. A 0.9 s clip resets after 0.45 s.
		soundManager.GetComponent<SoundManager>().Invoke("ChangePitchToOne",tobePlayedClip.length/2f);
		soundManager.GetComponent<AudioSource>().PlayOneShot(tobePlayedClip);
	}

	public void ChangePitchToOne()
	{
		myAudioSource.pitch = 1f;
	}

	public static void PlayTrophyCollectedSound()
	{
		GameObject soundManager = GameObject.FindGameObjectWithTag("SoundManager");
		AudioClip tobePlayedClip = soundManager.GetComponent<SoundManager>().trophyCollectSound;
		soundManager.GetComponent<AudioSource>().PlayOneShot(tobePlayedClip);
	}

	public static void PlayDialogBoxSound()
	{
		GameObject soundManager = GameObject.FindGameObjectWithTag("SoundManager");
		AudioClip tobePlayedClip = soundManager.GetComponent<SoundManager>().dialogBoxSound;
		soundManager.GetComponent<AudioSource>().PlayOneShot(tobePlayedClip);
	}




}
