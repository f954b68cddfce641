/*
 * Calls the empty OnUpdateLabel hook once on Start, so subclasses can fill the progress label.
 */
using UnityEngine;

public class BaseTotalProgressView : BaseMonoBehaviour
{
	[SerializeField]
	private tk2dTextMesh _progressLabel;

	protected override void Start()
	{
		UpdateLabel();
	}

	private void UpdateLabel()
	{
		OnUpdateLabel();
	}

	protected virtual void OnUpdateLabel()
	{
	}
}
