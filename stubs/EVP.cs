// Stand-in for the EVP vehicle-physics asset: no physics. VehicleManager hands the input to the
// chosen vehicle; the host sets a VehicleController's speed while it drives.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour
	{
		public float speed;
	}

	public class VehicleStandardInput : MonoBehaviour
	{
		public VehicleController target;
	}

	public class VehicleManager : MonoBehaviour
	{
		public VehicleController[] vehicles;

		public void SelectVehicle(int index)
		{
			GetComponent<VehicleStandardInput>().target = vehicles[index];
		}

		/// <summary>Stops the vehicle; the input keeps its target.</summary>
		public void DisableVehicle(VehicleController vehicle)
		{
			if (vehicle) vehicle.speed = 0;
		}
	}
}
