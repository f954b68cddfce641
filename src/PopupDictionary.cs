/*
 * Loads every popup config from the PopupsConfig resource at construction and finds entries by id.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public sealed class PopupDictionary : AbstractFactory<PopupData, PopupId>
{
	private List<PopupData> _data = new List<PopupData>();

	public PopupDictionary()
	{
		Filling();
	}

	protected override void Filling()
	{
		_data = FileManager.LoadConfigFromResources<List<PopupData>>("PopupsConfig");
	}

	public override PopupData GetObject(PopupId popupId)
	{
		// A linear search where the first match wins if ids repeat. A missing id is logged and
		// returns null, which callers must check.
		PopupData popupData = _data.FirstOrDefault((PopupData a) => a.PopupId == popupId);
		if (popupData == null)
		{
			Debug.Log("Missing data for Popup = " + popupId.ToString());
		}
		return popupData;
	}
}
