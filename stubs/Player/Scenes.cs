// Stands in for the build's scene files 0 and 1 and its Resources prefab; registers all three scenes with the stand-in engine.
using StandIn;
using UnityEngine;

internal static class Scenes
{
	// Material assets are shared by every scene, as in a build: what Splash loads, later scenes find loaded.
	internal static Material[] MenuMaterials;
	internal static Material[] CoinMaterials;
	internal static Material[] SettingMaterials;

	public static void Register()
	{
		// Splash and StartUpLoading load "<group>_<n>_HD"; one material per group is what the images hold.
		MenuMaterials = new Material[] { new Material() };
		CoinMaterials = new Material[] { new Material() };
		SettingMaterials = new Material[] { new Material() };
		Runtime.RegisterScene(0, BuildSplash);
		Runtime.RegisterScene(1, BuildStartUpLoading);
		Runtime.RegisterScene(2, Scene2.Build);
		// The prefab the platform client loads from Resources by name.
		GameObject missionWall = new GameObject("MissionWall");
		Runtime.RegisterPrefab("MissionWall", missionWall);
		missionWall.AddComponent<ZendeNexMissionWall>();
	}

	static void BuildSplash()
	{
		new GameObject("LogRouter").AddComponent<LogRouter>();
		new GameObject("ZendeNexInit").AddComponent<ZendeNexInit>();
		Splash splash = new GameObject("Splash").AddComponent<Splash>();
		splash.menu_Materials = MenuMaterials;
		splash.coin_Materials = CoinMaterials;
		splash.setting_Materials = SettingMaterials;
	}

	static void BuildStartUpLoading()
	{
		new GameObject("StartUpLoading").AddComponent<StartUpLoading>().menu_Materials = MenuMaterials;
	}
}
