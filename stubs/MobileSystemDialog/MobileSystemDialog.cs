// Stand-in for a native system message dialog (the plug-in can't be had here): prints its text and records it.
using System.Collections.Generic;
using UnityEngine;

public class MobileSystemDialog
{
	public static readonly List<MobileSystemDialog> ShownDialogs = new List<MobileSystemDialog>();

	public readonly string Title;
	public readonly string Message;

	public bool IsShown { get; private set; }

	public MobileSystemDialog(string title, string message)
	{
		Title = title;
		Message = message;
	}

	public void Show()
	{
		IsShown = true;
		ShownDialogs.Add(this);
		Debug.Log("[dialog] " + Title + ": " + Message);
	}

	public void Hide()
	{
		IsShown = false;
	}
}
