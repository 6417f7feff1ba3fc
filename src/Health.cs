using UnityEngine;

//the car's health, lowered by each hard impact (BodyCollision)...!!
public class Health : MonoBehaviour
{
	public float health = 100f;
	public float damagePerImpact = 25f;

	public float getHealth ()
	{
		return health;
	}

	public void DecreaseHealth ()
	{
		health -= damagePerImpact;
	}
}
