/*
 * Extends Vehicle so that changing Active also switches the driving control, camera and UI object,
 * after the base flag is set.
 */
using UnityEngine;

namespace Z
{
	public class Vehicle_RCK : Vehicle {

		 public VehicleControl _VehicleControl;

		 public VehicleCamera _VehicleCamera;

		public GameObject _VehicleUIObject;

		public bool _ShouldKeepVehicle = true;

		private void ActiveVehicle (bool m_ShouldActive)
		{
			
			_VehicleControl.activeControl = m_ShouldActive;
		
			// With _ShouldKeepVehicle true, the control object stays active even when deactivated,
			// so the car remains in the scene without input.
			if (!_ShouldKeepVehicle)
			{
				_VehicleControl.gameObject.SetActive (m_ShouldActive);
			} else {

				_VehicleControl.gameObject.SetActive (true);
			}
			_VehicleCamera.gameObject.GetComponent<Camera> ().enabled = m_ShouldActive;
			
			_VehicleCamera.enabled =  m_ShouldActive;
			
			_VehicleUIObject.SetActive (m_ShouldActive);
		}


		override protected void  Activate()
		{
			base.Activate ();
			ActiveVehicle (true);
		}

		override protected void Deactivate ()
		{

			base.Deactivate ();
			ActiveVehicle (false);

		
		}

}
}
