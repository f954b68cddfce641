/*
 * Button that toggles one sound group and shows its sprite only while that group is switched off.
 */
using UnityEngine;

public class SwitchSoundGroupButton : AbstractButton
{
	[SerializeField] private SoundGroup _group;
	[SerializeField] private GameObject _activeSprite;

	protected override void Awake()
	{
		base.Awake();
		_activeSprite.SetActive(!SoundItemManager.GetSoundGroupState(_group));
	}

	protected override void ButtonAction()
	{
		_activeSprite.SetActive(!SoundItemManager.SwitchSoundGroupState(_group));
	}
}
