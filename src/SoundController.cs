using UnityEngine;

public class SoundController : MonoBehaviour {

	private static SoundController _instance;

	public static SoundController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<SoundController> ();
			}
			return _instance;
		}
	}
	public AudioSource music;
	public AudioSource sound;
	public AudioClip button, explode_quai, victory, game_over, bg_home_2;

	public void PlaySound_button ()
	{
		Play (button);
	}

	public void PlayExplode_quai ()
	{
		Play (explode_quai);
	}

	public void PlayVictory ()
	{
		Play (victory);
	}

	public void PlayGame_over ()
	{
		Play (game_over);
	}

	void Play (AudioClip clip)
	{
		if (GameStatic.Instance.soundOn) {
			sound.PlayOneShot (clip);
		}
	}

	public void PlayBg_home_2 ()
	{
		music.clip = bg_home_2;
		StartMusic ();
	}

	public void StartMusic ()
	{
		if (GameStatic.Instance.musicOn) {
			music.Play ();
		}
	}

	public void StopMusic ()
	{
		music.Stop ();
	}
}
