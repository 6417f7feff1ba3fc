using UnityEngine;
using Z;
/// <summary>
/// Writes Active every frame, so _Activate overrides any other code that sets this vehicle's state.
/// </summary>
public class TestScript : MonoBehaviour {

	public Vehicle _Vehicle;

	public bool _Activate;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		_Vehicle.Active = _Activate;
	}
}
