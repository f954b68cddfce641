/*
 * Plays a random localized sound when the player has been idle too long (DownTime) or has held
 * input too long (InputTime). The class is not a MonoBehaviour, so its owner has to call Update
 * every frame. CheckInput always runs and keeps two timers, and the enable flags only decide which
 * threshold checks follow it.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BaseSoundTiming
{
	[SerializeField]
	public bool IsCheckDownTime;

	[SerializeField]
	public bool IsCheckInputTime;

	[SerializeField]
	public float DownTime = 10f;

	[SerializeField]
	public List<string> DownTimeSounds = new List<string>();

	[SerializeField]
	public float InputTime = 10f;

	[SerializeField]
	public List<string> InputTimeSounds = new List<string>();

	private float _downTimer;

	private float _inputTimer;

	/// <summary>
	/// The order matters: timers are advanced first, so each threshold check sees this frame's
	/// value.
	/// </summary>
	public void Update()
	{
		CheckInput();
		if (IsCheckDownTime)
		{
			CheckDowntime();
		}
		if (IsCheckInputTime)
		{
			CheckInputTime();
		}
	}

	protected virtual void CheckInput()
	{
		// A held left mouse button or any touch counts as input. The two timers never grow
		// together, because each branch resets the other.
		if (Input.GetMouseButton(0) || Input.touchCount > 0)
		{
			_inputTimer += Time.deltaTime;
			_downTimer = 0f;
		}
		else
		{
			_inputTimer = 0f;
			_downTimer += Time.deltaTime;
		}
	}

	protected virtual void CheckDowntime()
	{
		// With DownTime 10, a sound plays once more than 10 idle seconds have built up. The timer
		// then restarts, so an idle player hears one roughly every 10 seconds.
		if (_downTimer > DownTime)
		{
			SoundItemManager.PlayLocalizedSound(DownTimeSounds.GetRandomItem(), string.Empty);
			_downTimer = 0f;
		}
	}

	protected virtual void CheckInputTime()
	{
		if (_inputTimer > InputTime)
		{
			SoundItemManager.PlayLocalizedSound(InputTimeSounds.GetRandomItem(), string.Empty);
			_inputTimer = 0f;
		}
	}
}
