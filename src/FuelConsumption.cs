/*
 * Drains a vehicle's Fuel once per second and shows it rounded to a whole number.
 * GamePlayController reaches StartComsumption and StopComsumption by SendMessage when a vehicle is
 * entered or left.
 */
using UnityEngine;

public class FuelConsumption : MonoBehaviour {

	public GamePlayController gController;
	public UnityEngine.UI.Text FuelText;
	public float Fuel;

	void Awake(){
		gController = FindObjectOfType<GamePlayController> ();
	}
	void Start () {
		FuelText.text = Fuel.ToString ("0");

	}

	void StartComsumption(){
		InvokeRepeating ("FuelComsumption", 0f, 1f);
	}

	void StopComsumption(){
		CancelInvoke ("FuelComsumption");
	}

	/// <summary>
	/// At 0.01 per tick, 100 fuel lasts 10000 seconds; once empty, OutOfFuel is called again on
	/// each tick while the repeat runs.
	/// </summary>
	void FuelComsumption(){
		if (Fuel > 0) {
			Fuel -= 0.01f;
		} 
		else {
			Fuel=0;
			gController.OutOfFuel ();
		}
		FuelText.text = Fuel.ToString ("0");
	}
		
	public void StartHeavyComsumption(){
		InvokeRepeating ("HeavyFuelComsumption", 0f, 1f);
		Debug.Log("HeavyConsumption "+gameObject.name);
	}

	public void StopHeavyComsumption(){
		CancelInvoke ("HeavyFuelComsumption");
	}
	 
	/// <summary>
	/// Drains five times faster than the normal rate and runs as its own repeating call, so both
	/// drains add up when both are active.
	/// </summary>
	void HeavyFuelComsumption(){
		if (Fuel > 0) {
			Fuel -= 0.05f;
		} 
		else {
			Fuel=0;
			gController.OutOfFuel ();
		}
		FuelText.text = Fuel.ToString ("0");
	}

	void FixedUpdate () {
	}

	void GetNeedleAngle(){
		
	}

	void GetFuelPercentage(){
		
	}
}
