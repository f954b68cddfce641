/*
 * A flashlight that runs every frame and does not check the game state. It steps toward the input
 * point and turns its body toward a look target. It stretches the light sprite out to the watch
 * point, then sweeps from that point to call Action on each character it hits.
 */
using UnityEngine;
using System.Linq;

namespace Games.Aquarium
{
	public class AquariumNewFlashlight : MonoBehaviour
{


	[SerializeField]
	private tk2dCamera camera;
	private Vector2 cameraSize;

	[SerializeField]
	private Transform flashlight;
	private Vector3 flashlightOldPos;
	[SerializeField]
	private tk2dSprite lightOfFlashLight;

	[SerializeField]
	private Transform flashlightObj;
	[SerializeField]
	private Transform flashLightLookObj;
	[SerializeField]
	private Transform flashligthWatchWp;

	[SerializeField]
	private float flashlightDistance = 5;

	[SerializeField]
	private float flashlightSpeed = 10;
	[SerializeField]
	private float flashLightRotationSpeed = 90;

	private void Start()
	{
		cameraSize = camera.ScreenExtents.size;
	}

	private void CheckCharacters()
	{
		foreach (RaycastHit hit in Physics.SphereCastAll(flashligthWatchWp.position, 1f, Vector3.forward, 1000f).ToList())
		{
			AquariumCharacter character = hit.collider.GetComponent<AquariumCharacter>();
			if (character != null)
			{
				character.Action();
			}
		}
	}

	/// <summary>
	/// The mouse is read only without a touch, as a touch also reports mouse button 0.
	/// </summary>
	private void Update()
	{
		if(Input.touchCount > 0)
		{
			Vector3 toWorldPos = camera.ScreenCamera.ScreenToWorldPoint(Input.GetTouch(0).position);
			// The screen point is converted through the tk2d screen camera, and the flashlight
			// steps toward it while keeping its own z. At a flashlightSpeed of 10 and 60 fps, each
			// step is at most about 0.17 units.
			flashlight.position = Vector3.MoveTowards(flashlight.position, new Vector3(toWorldPos.x, toWorldPos.y, flashlight.position.z), flashlightSpeed * Time.deltaTime);
		}
		else if (Input.GetMouseButton(0))
		{
			Vector3 toWorldPos = camera.ScreenCamera.ScreenToWorldPoint(Input.mousePosition);
			flashlight.position = Vector3.MoveTowards(flashlight.position, new Vector3(toWorldPos.x, toWorldPos.y, flashlight.position.z), flashlightSpeed * Time.deltaTime);

		}
		// The look direction is flattened to the XY plane and measured from +X, so the body's
		// sprite must face +X. RotateTowards caps the turn at flashLightRotationSpeed degrees per
		// second.
		Vector3 relativePos = flashLightLookObj.position - flashlightObj.position;
		relativePos = new Vector3(relativePos.x, relativePos.y, 0);
		var toRotation = Quaternion.FromToRotation(Vector3.right, relativePos);
		flashlightObj.rotation = Quaternion.RotateTowards(flashlightObj.rotation, toRotation, flashLightRotationSpeed * Time.deltaTime);

		// The watch point is moved to the light sprite's depth, so the distance below is measured
		// in the sprite's plane.
		var watchPos = new Vector3(flashligthWatchWp.position.x, flashligthWatchWp.position.y, lightOfFlashLight.transform.position.z);
		// When the watch point is both left of and below the light origin, the beam width is set
		// to zero. Otherwise the x scale is the distance divided by the sprite width, so 6 units
		// with a sprite 2 units wide gives 3.
		if (watchPos.x < lightOfFlashLight.transform.position.x && watchPos.y < lightOfFlashLight.transform.position.y)
		{
				lightOfFlashLight.scale = new Vector3(0, lightOfFlashLight.scale.y, lightOfFlashLight.scale.z);

		}
		else
		{
				lightOfFlashLight.scale = new Vector3(Vector3.Distance(lightOfFlashLight.transform.position, watchPos) / lightOfFlashLight.CurrentSprite.GetBounds().size.x, lightOfFlashLight.scale.y, lightOfFlashLight.scale.z);

		}

		flashlightOldPos = flashlight.position;

		CheckCharacters();

	}
}
}
