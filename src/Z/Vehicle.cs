/*
 * Stores a vehicle's active flag. Setting Active calls Activate or Deactivate, which subclasses
 * override; the base versions only store the flag.
 */
using UnityEngine;



namespace Z
{
	public class Vehicle : MonoBehaviour
	{
		[SerializeField]
		bool _ActiveStatus;
		public TestScript Test;

		public GameObject VehicleObject;

		public bool Active {

			get {
		
				return _ActiveStatus;
			}
		
			
			set {
			
				if (value) {
					Activate ();
				}
				else {
					
					
					Deactivate ();
				}
				
				
			}
		}
		


		virtual protected void Activate ()
		{
			_ActiveStatus = true;
		}

		virtual protected void Deactivate ()
		{
			_ActiveStatus = false;
		}
		


	}
}
