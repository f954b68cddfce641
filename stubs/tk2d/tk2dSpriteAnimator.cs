// Stand-in for 2D Toolkit's sprite animator (2D Toolkit can't be had here): keeps its play state, draws nothing.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }

	public bool Paused { get; private set; }

	public int CurrentFrame { get; private set; }

	public void Play()
	{
		PlayFromFrame(0);
	}

	public void PlayFromFrame(int frame)
	{
		CurrentFrame = frame;
		Playing = true;
		Paused = false;
	}

	public void Stop()
	{
		Playing = false;
		Paused = false;
	}

	public void Pause()
	{
		Paused = true;
	}

	public void Resume()
	{
		Paused = false;
	}
}
