using System.Collections.Generic;
using Logo;
using UnityEngine;

namespace Host.Scenes
{
	// The build's first scene: the logo, faded in after 1.5 s; it stays over the comic while it fades out.
	public static class LogoScene
	{
		public static void Register()
		{
			Engine.RegisterScene("Logo", () =>
			{
				Services.App();
				Common.MainCamera();
				GameObject logo = Setups.Obj("LogoQuamedor");
				tk2dTextMesh label = Common.Text("LogoLabel", logo.transform, "", 0, -2);
				label.color = new Color(1, 1, 1, 0);
				LogoQuamedor quamedor = logo.AddComponent<LogoQuamedor>()
					.Set("_sprites", new List<tk2dSprite> { Common.Sprite("LogoSprite", logo.transform, 0, 0.5f, 0) })
					.Set("_label", label);
				Setups.Obj("AutoLoader").AddComponent<AutoLoader>().Set("_logoQuamedor", quamedor);
			});
		}
	}
}
