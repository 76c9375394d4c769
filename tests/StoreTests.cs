/*
 * Calls each purchase and unlock reward once after a fresh launch. It then checks the summed coin
 * and diamond totals, the UnlockAll flag, and that level selection shows no lock on any level.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void Job19_StoreRewardsAddCoinsDiamondsAndUnlockEverything()
	{
		Play.Fresh();
		AdInitializer.PurchaseCoinsOne();
		AdInitializer.PurchaseCoinsTwo();
		AdInitializer.PurchaseCoinsThree();
		AdInitializer.PurchaseCoinsFour();
		AdInitializer.PurchaseCoinsFive();
		AdInitializer.PurchaseDiamondsOne();
		AdInitializer.PurchaseDiamondsTwo();
		AdInitializer.PurchaseDiamondsThree();
		AdInitializer.PurchaseDiamondsFour();
		AdInitializer.PurchaseDiamondsFive();
		AdInitializer.UnlockAllItems();
		AdInitializer.UnlockAllLevels();
		// Fresh leaves no saved totals, so these values are the sums of the five coin rewards and
		// the five diamond rewards.
		Assert.Equal(5330000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(175, PlayerPrefs.GetInt("TotalDiamonds"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockAll"));

		SelectionUI selection = Play.Open<SelectionUI>("LevelSelection");
		foreach (GameObject level in selection.Levels) Assert.False(level.transform.GetChild(1).gameObject.activeSelf);
	}
}
