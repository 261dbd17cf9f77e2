// The scene and prefab registry of the example host: one builder per scene file of the game.
public static class Scenes
{
	public static void RegisterAll()
	{
		CardUIPrefab.Register();
		LoadingScene.Register();
		HomeScene.Register();
		TutorialScene.Register();
		GameScene.Register();
		SelectionScene.Register();
		CollectionScene.Register();
		TorneoScene.Register();
		PacksScene.Register();
	}
}
