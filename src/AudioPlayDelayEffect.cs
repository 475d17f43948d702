using UnityEngine;

/// <summary>
/// Plays a sound on its player after delay ms and ends when the sound has played. The movie form
/// plays the movie file (movieName), and when it ends, with goNext, goes to the page MovieNameStorage keeps
/// for it. Stopping the effect stops the sound.
/// </summary>
public class AudioPlayDelayEffect : JEffect
{
	private AudioSource player;
	private int delay;
	private bool started, goNext;

	public AudioPlayDelayEffect Init(string url, AudioSource player, int delay)
	{
		effectName = url;
		this.player = player;
		this.delay = delay;
		return this;
	}

	public AudioPlayDelayEffect Init(string url, string videoPath, int delay, bool goNext, string kind, string movieName)
	{
		player = gameObject.AddComponent<AudioSource>();
		player.clip = Resources.Load<AudioClip>(ResManager.withoutExtension(videoPath));
		this.goNext = goNext;
		return Init(url, player, delay);
	}

	protected override bool step(float ms)
	{
		if (ms < delay || player == null) return player == null;
		if (!started)
		{
			started = true;
			player.Play();
		}
		if (player.isPlaying) return false;
		if (goNext && Singleton<MovieNameStorage>.Instance.getMoviePageid() != null)
		{
			TagPlayer.getInstance().setNextPageInfo(new NextPageInfo(Singleton<MovieNameStorage>.Instance.getMoviePageid(), false));
		}
		return true;
	}

	protected override void onStop()
	{
		if (player != null && player.isPlaying) player.Stop();
	}
}
