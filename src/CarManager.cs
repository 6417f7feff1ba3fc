/*
 * Picks the active car from the saved "car" preference in Awake and aims the camera at it. Other
 * scripts can read or replace it and toggle its control.
 */
using UnityEngine;

public class CarManager : MonoBehaviour
{
    public VehicleControl[] car;
    public VehicleCamera MainCam;
	VehicleControl _CurrentCar;
	// Use this for initialization

	void Awake()
	{
		int selectedCar = PlayerPrefs.GetInt("car");
		// Only indices 0 and 1 are accepted, and any other value is just logged.
		if( selectedCar >= 0 && selectedCar < 2)
		{
			_CurrentCar = car[selectedCar];
			MainCam.target = _CurrentCar.gameObject.GetComponent<Transform>();
		}
		else Debug.Log("" + selectedCar);
	}
	public VehicleControl GetCurrentVehicle()
	{
		return _CurrentCar;
	}
	public void ActivatedVehicleControl(bool flag){
		_CurrentCar.activeControl = flag;
	}

	public void SetCurrentVehicle(VehicleControl _vchl)
	{
		_CurrentCar = _vchl;
	}
	void Start () {
		
	}
	
}
