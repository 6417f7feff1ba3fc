/*
 * Activates one vehicle through the manager. Its one-based index is the serialized value plus the
 * saved "car" preference, and assigning SelectedVehicle reselects at once.
 */
using UnityEngine;
using Z;

public class EnaleSelectedVehical : MonoBehaviour
{
    public VehicalManager _vmgr;
    [SerializeField]
    private int _selectedVehicle = 1;
    public int SelectedVehicle
    {
        set { _selectedVehicle = value; selectVehical(); }
        get
        {
            return _selectedVehicle;
        }
    }
    void Start()
    {
        _selectedVehicle += PlayerPrefs.GetInt("car");
        selectVehical();
    }

    void selectVehical()
    {
		// With the default 1 and a saved 0, this activates vehicals[0].
		_vmgr.ActivateVehicle (_vmgr.vehicals [_selectedVehicle - 1]);
    }
}
