using UnityEngine;

/// <summary>
/// Wagon behaviour with empty Start and Update.
/// </summary>
public class WagonController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
