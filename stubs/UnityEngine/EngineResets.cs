// Part of the Unity engine stand-in: puts the peripheral parts' static state back for EngineHost.Reset.
namespace UnityEngine
{
	internal static class EngineResets
	{
		internal static void ResetAll()
		{
			GUI.Drawn.Clear();
			GUI.skin = new GUISkin();
			Gizmos.color = Color.white;
			Social.Active = new SocialPlatforms.Local();
			AudioListener.volume = 1f;
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
			Physics.touching.Clear();
		}
	}
}
