// Stand-in for Unity's rendering types (Renderer, Material, Texture, Light, TextMesh, Gizmos, LayerMask): values only, nothing is drawn.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Texture : Object {}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) {}
	}

	public class Renderer : Component
	{
		Material[] shared = { new Material() };
		int owner;

		public Material[] materials
		{
			get
			{
				if (owner != GetInstanceID()) shared = Array.ConvertAll(shared, m => new Material { name = m.name, color = m.color });
				owner = GetInstanceID();
				return shared;
			}
		}
		public Material material { get { return materials[0]; } }
	}

	public class MeshRenderer : Renderer {}
	public class SkinnedMeshRenderer : Renderer {}

	public class Light : Behaviour
	{
		public float range = 10f;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static void DrawSphere(Vector3 center, float radius) {}
	}

	public struct LayerMask
	{
		static string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "HUDLayer" };
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}
}
