// Stand-in for a native system message dialog (the plug-in can't be had here): prints its text and buttons and records
// it; the user's press (Answer, from the host's command or a test) closes it and calls back with the button's index.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MobileSystemDialog
{
	public static readonly List<MobileSystemDialog> ShownDialogs = new List<MobileSystemDialog>();

	public readonly string Title;
	public readonly string Message;
	public readonly string[] Buttons;

	public event Action<int> OnAnswer;

	public bool IsShown { get; private set; }

	public MobileSystemDialog(string title, string message, params string[] buttons)
	{
		Title = title;
		Message = message;
		Buttons = buttons;
	}

	public void Show()
	{
		IsShown = true;
		ShownDialogs.Add(this);
		Debug.Log("[dialog] " + Title + ": " + Message + (Buttons.Length > 0 ? " [" + string.Join(" | ", Buttons) + "]" : ""));
	}

	public void Hide()
	{
		IsShown = false;
	}

	// The user presses the button at this index.
	public void Answer(int button)
	{
		Hide();
		if (OnAnswer != null)
			OnAnswer(button);
	}
}
