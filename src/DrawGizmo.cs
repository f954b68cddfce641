using UnityEngine;

public class DrawGizmo : BaseMonoBehaviour 
{
	public Color _gizmoColor = Color.red;
	public float _gizmoSize = 0.3f;

	#if UNITY_EDITOR

	void OnDrawGizmos()
	{
		Gizmos.color = _gizmoColor;
		Gizmos.DrawSphere(transform.position,_gizmoSize);
	}
	#endif
}
