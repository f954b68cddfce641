/*
 * Button that starts restoring earlier purchases through InAppController.
 */
using UnityEngine;

namespace Store
{
	public class InAppRestorePurchasesButton : AbstractButton
	{
		
		protected override void ButtonPressed ()
		{
			InAppController.RestorePurchases ();
		}
	}
}
