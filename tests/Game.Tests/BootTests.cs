using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void SplashLoadsItsTexturesThenHandsOverToSceneOneAndThenSceneTwo()
	{
		Session session = new Session();
		session.Start(Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N")), false);
		Assert.Equal(0, Runtime.LoadedScene);
		Splash splash = Runtime.Peek<Splash>(Runtime.AllGameObjects().Single(o => o.name == "Splash"));
		Material[][] groups = { splash.menu_Materials, splash.coin_Materials, splash.setting_Materials };
		Assert.All(groups, g => Assert.Null(g[0].mainTexture));

		List<int> scenes = new List<int> { Runtime.LoadedScene };
		Action record = () => { if (scenes.Last() != Runtime.LoadedScene) scenes.Add(Runtime.LoadedScene); };
		Runtime.FrameEnded += record;
		try
		{
			session.Run("wait 1");
		}
		finally
		{
			Runtime.FrameEnded -= record;
		}

		Assert.All(groups, g => Assert.True(g[0].mainTexture != null && g[0].mainTexture.width > 0));
		Assert.Equal(new[] { 0, 1, 2 }, scenes);
		List<string> names = Runtime.AllGameObjects().Select(o => o.name).ToList();
		Assert.DoesNotContain("Splash", names);
		Assert.DoesNotContain("StartUpLoading", names);
		Assert.Contains("ZendeNexInit", names);
		Assert.Contains("LogRouter", names);
		Assert.Contains("GameManager", names);
	}
}
