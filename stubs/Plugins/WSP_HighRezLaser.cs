// Stand-in for the WSP high-resolution laser effect asset: keeps the beam's state, draws nothing.
using UnityEngine;

public class WSP_HighRezLaser : MonoBehaviour
{
	public Transform CurrentTarget;
	public bool isFiring;
	public Vector3 beamEnd;

	public void FireLaser()
	{
		isFiring = true;
	}

	public void UpdateLaserBeam()
	{
		beamEnd = CurrentTarget.position;
	}

	public void StopLaserFire()
	{
		isFiring = false;
	}
}
