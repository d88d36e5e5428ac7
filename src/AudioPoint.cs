using UnityEngine;

public class AudioPoint : IPoint
{
	private AudioSource audio;

	public AudioPoint()
	{
	}	
	
	public override void Play()
	{	
		base.Play();
		transform.FindChild("Biao").GetComponent<MeshRenderer>().enabled = false;
		if(audio != null)
		{
			audio.Play();
		}
		
		isScriptBool = true;
	}

	public override void Stop()
	{
		base.Stop();
		transform.FindChild("Biao").GetComponent<MeshRenderer>().enabled = true;
		if(audio != null)
		{
			audio.Stop();
		}
		isScriptBool = false;
	}

	/// <summary>
	/// When playback ends on its own, Stop runs once and clears the flag. Playing with no
	/// AudioSource set stops at once.
	/// </summary>
	void Update()
	{
		if(isScriptBool && (audio == null || !audio.isPlaying))
		{
			Stop();
		}
	}
	
	//设置音频
	public void SetAudioClip(AudioClip audioClip)
	{
		// SetAudioClip must run before Play, because it fetches the AudioSource.
		SetCollider();
		audio = GetComponent<AudioSource> ();
		if(audio != null)
		{
			audio.clip = audioClip;
		}
	}
}
