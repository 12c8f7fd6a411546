// Stand-in for Unity's Sample Assets vehicles (car and aeroplane controllers), without physics or sound synthesis.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
		public float MaxSpeed;

		void Update()
		{
			transform.position += transform.forward * MaxSpeed * Time.deltaTime;
		}
	}

	public class CarAudio : MonoBehaviour
	{
		public void StopSound()
		{
			foreach (AudioSource source in GetComponentsInChildren<AudioSource>())
				source.Stop();
		}
	}

	public class Wheel : MonoBehaviour
	{
		public Transform BikeSteering;
	}

	// drives its car (the CarController beside it) at speed while it is on; no steering
	public class CarAIControl : MonoBehaviour
	{
		public bool isCarOn;
		public float speed = 15f;

		void Update()
		{
			if (isCarOn)
				GetComponent<CarController>().MaxSpeed = speed;
		}
	}
}

namespace UnitySampleAssets.Vehicles.Aeroplane
{
	public class AeroplaneAiControl : MonoBehaviour
	{
	}
}
