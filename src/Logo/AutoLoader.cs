/*
 * Boot-scene loader that caps the frame rate at 60 and waits 1.5 seconds. If a logo is assigned,
 * it then waits for the logo's fade-in. After that it loads the comic zone level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Logo
{
	public class AutoLoader : BaseMonoBehaviour
	{
		[SerializeField]
		private LogoQuamedor _logoQuamedor;

		protected override void Start()
		{
			Application.targetFrameRate = 60;
			StartCoroutine(Load());
		}

		private IEnumerator Load()
		{
			yield return new WaitForSeconds(1.5f);
			if (_logoQuamedor != null)
			{
				// Show returns its fade duration, so the loader waits exactly that long.
				yield return new WaitForSeconds(_logoQuamedor.Show());
			}
			SingletonMonoBehaviour<LevelChanger>.Instance.StartLoadLevel(LevelId.ComixZone, false, false);
		}
	}
}
