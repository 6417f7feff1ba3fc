using UnityEngine;
using Z;


//it will add 5 seconds to time when player stepped on...!!
public class PowerUP : MonoBehaviour
{
	public GameTime _gametime;
	void OnTriggerEnter(Collider col)
	{
		// Any collider entering adds 5 seconds. Deactivation makes the pickup single use.
		_gametime.AddTime (5);
		this.gameObject.SetActive (false);
	}
}
