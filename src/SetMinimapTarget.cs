/*
 * Holds a map controller and vehicle array from the Inspector; on start it only logs the vehicle
 * index, initially 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Z;

public class SetMinimapTarget : MonoBehaviour {
	public MapCanvasController _MapController;
	public Vehicle[] vehicals;
	int _vehicalindex = 0;

	void OnEnable(){

	}
    void Start()
    {
		Debug.Log ("Array index =="+_vehicalindex);
	}

	void selectVehical(Vehicle _vehicle){
		
	}
	void OnDisable(){

	}
}
