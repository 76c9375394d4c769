/*
 * Checks the tractor's fuel drain while driving, while stopped, under heavy use and at empty.
 */
using UnityEngine;
using Xunit;

public class FuelTests
{
	[Fact]
	public void Job12_FuelDrainsWhileDrivenStopsWhenLeftAndRunsOutIntoTheFuelScreen()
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
		fuel.StartHeavyComsumption();
		Engine.Run(2.5f);
		fuel.StopHeavyComsumption();
		Engine.Run(2f);
		// Driving 2.5 s drains 0.03, while heavy use over 2.5 s drains 0.15 (99.97 to 99.82), even
		// with the vehicle stopped.
		Assert.Equal(99.82f, fuel.Fuel, 3);

		fuel.Fuel = 0;
		gameplay.SelectingVehicle(2);
		Engine.Run(0.1f);
		Assert.True(gameplay.OutOfFuelController.activeSelf);
	}
}
