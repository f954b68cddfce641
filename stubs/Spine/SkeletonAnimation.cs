// Stand-in for the Spine runtime's Spine.Unity namespace (the runtime can't be had here); src only imports it.
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour
	{
	}
}
