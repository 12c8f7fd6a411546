// Stand-in for the WSP high-resolution laser effect asset: keeps whether the beam fires, draws nothing.
using UnityEngine;

public class WSP_HighRezLaser : MonoBehaviour
{
	public Transform CurrentTarget;
	public bool isFiring;

	public void FireLaser()
	{
		isFiring = true;
	}

	public void UpdateLaserBeam()
	{
	}

	public void StopLaserFire()
	{
		isFiring = false;
	}
}
