using UnityEngine;
using System;


namespace Z
{
		public class VehicalManager : MonoBehaviour
		{

				bool _activate;

				public Vehicle[] vehicals;
				Vehicle currentVehical;

				public static event Action<Vehicle> OnVehicleAcitve;

				/// <summary>
				/// Any assignment, true or false, selects and activates the saved car. The saved
				/// "car" value is zero-based, as everywhere it is saved: a stored n picks vehicals[n].
				/// </summary>
				public bool Activate {
						get {
								return _activate;
						}
						set {
								_activate = value;

							int index=PlayerPrefs.GetInt("car");
							currentVehical=vehicals[index];
							ActivateVehicle(currentVehical);
						}

				}



				void Start ()
				{

				}
	

				// Update is called once per frame
				void Update ()
				{
			
				}

				public void PauseCurrentVehical ()
				{

						currentVehical.Active = false;
				}

		public  void resumeCurrentVehical()
		{
				
		}

				/// <summary>
				/// Every element needs a Vehicle_RCK component. Otherwise GetComponent returns null
				/// and this throws.
				/// </summary>
				public void DeativateAllVehicles ()
				{
						foreach (Vehicle c in vehicals) {
								c.Active = false;
								c.GetComponent<Vehicle_RCK> ().VehicleObject.SetActive (false);
						}
				}

				/// <summary>
				/// Unlike the Vehicle overload, this leaves VehicleObject hidden, as
				/// DeativateAllVehicles left it.
				/// </summary>
				public void ActivateVehicle (int vehicleIndex)
				{
						DeativateAllVehicles ();
						vehicals [vehicleIndex].Active = true;

						if (OnVehicleAcitve != null) {
								OnVehicleAcitve (vehicals [vehicleIndex]);
						}
				}

		 /// <summary>
		 /// Does nothing if vhcl is not in vehicals. Listeners are notified only after the vehicle
		 /// is shown.
		 /// </summary>
		 public void ActivateVehicle (Vehicle vhcl)
		{
			
				Debug.Log("Activating Vehicle Named:"+vhcl.name);
				foreach (Vehicle c in vehicals) {

					if (c.Equals(vhcl)) {

							DeativateAllVehicles ();
							vhcl.Active = true;
							c.GetComponent<Vehicle_RCK> ().VehicleObject.SetActive (true);
						
							if (OnVehicleAcitve != null) {
									OnVehicleAcitve (vhcl);
							}
							break;
					}				
				}
		}





		}

}
