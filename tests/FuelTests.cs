using UnityEngine;
using Xunit;

public class FuelTests
{
	[Fact]
	public void FuelDrainsWhileDrivenStopsWhenLeftAndRunsOutIntoTheFuelScreen()
	{
		Play.Fresh();
		GamePlayController gameplay = Play.Level(0);
		FuelConsumption fuel = gameplay.Tractor.GetComponent<FuelConsumption>();
		gameplay.SelectingVehicle(2);
		Engine.Run(2.5f);
		Assert.Equal(99.97f, fuel.Fuel, 3);
		gameplay.StoppingVehicle();
		Engine.Run(2f);
		Assert.Equal(99.97f, fuel.Fuel, 3);

		fuel.Fuel = 0;
		gameplay.SelectingVehicle(2);
		Engine.Run(0.1f);
		Assert.True(gameplay.OutOfFuelController.activeSelf);
	}
}
