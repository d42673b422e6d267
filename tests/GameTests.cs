using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	public GameTests() {
		Host.Reset();
		Scenes.Register();
	}

	static void Load(string scene) {
		Application.LoadLevel(scene);
		Host.Frames(2);
	}

	[Fact]
	public void LevelSelectionStoresTheLevelData() {
		PlayerPrefs.SetInt("Levels Unlocked", 3);
		Load("LevelSelectionScene");
		GameObject.Find("CanvasLevelSelect").SendMessage("LevelButtonClick", 3);
		Assert.Equal("Pick up workers and help them locate the construction area.", PlayerPrefs.GetString("Objective"));
		Assert.Equal(new[] { 2, 4, 320 }, new[] { PlayerPrefs.GetInt("Bus Stops Count"), PlayerPrefs.GetInt("Passengers Count"), PlayerPrefs.GetInt("Level Time") });
	}
}
