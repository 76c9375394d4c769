/*
 * Plays level 3 with the seed drill, using Scenes.Stay for trigger contacts, and checks the crop
 * count, the status bar, the completion screen and the reward.
 */
using UnityEngine;
using Xunit;

public class DrillTests
{
	[Fact]
	public void Job09_SeedDrillSowsEachCropOnceAndCompletesOnceAtTheTarget()
	{
		Play.Fresh();
		GamePlayController gameplay = Play.Level(3);
		DrillMachineController drill = Object.FindObjectOfType<DrillMachineController>();
		gameplay.SelectingVehicle(2);
		Scenes.Stay(drill.gameObject, drill.DrillAttacher);
		Assert.True(drill.drillAttachBtn.activeSelf);
		drill.DrillAttachBtnClick();
		// The drill attachment is given a second of frames before the drill is lowered.
		Engine.Run(1f);
		drill.DrillUpDownClick();

		Transform crops = gameplay.Levels[3].EmptyCrops.transform;
		Scenes.Stay(drill.gameObject, crops.GetChild(0).gameObject);
		// Staying twice on the same crop must count it only once.
		Scenes.Stay(drill.gameObject, crops.GetChild(0).gameObject);
		Assert.Equal(1, drill.cropDrillCount);
		Assert.Equal(0.2f, drill.statusBar.transform.localScale.x, 3);
		Assert.True(crops.GetChild(0).GetChild(0).gameObject.activeSelf);
		for (int i = 1; i < crops.childCount; i++) Scenes.Stay(drill.gameObject, crops.GetChild(i).gameObject);
		// After the last crop, 2.5 seconds pass before the completion screen and a total of 300
		// coins are checked.
		Engine.Run(2.5f);
		Assert.True(gameplay.GameCompleteController.activeSelf);
		Assert.Equal(300, PlayerPrefs.GetInt("TotalCoins"));
	}
}
