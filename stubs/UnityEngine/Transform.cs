// Stand-in for UnityEngine.Transform: local position/rotation/scale under a parent.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Vector3 pos, scale = Vector3.one;
		internal Quaternion rot = Quaternion.identity;
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 wp = position, ls = lossyScale;
				Quaternion wr = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = wp;
				rotation = wr;
				Vector3 ps = value != null ? value.lossyScale : Vector3.one;
				scale = new Vector3(ls.x / ps.x, ls.y / ps.y, ls.z / ps.z);
			}
		}

		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/')) {
				t = t.children.Find(c => c.go.objName == part);
				if (t == null) break;
			}
			return t;
		}

		public Vector3 localPosition { get { return pos; } set { pos = value; } }
		public Quaternion localRotation { get { return rot; } set { rot = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles { get { return rot.eulerAngles; } set { rot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentT == null ? pos : parentT.toWorld(pos); }
			set { pos = parentT == null ? value : parentT.toLocal(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? rot : parentT.rotation * rot; }
			set { rot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentT == null ? scale : Vector3.Scale(parentT.lossyScale, scale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		Vector3 toWorld(Vector3 p)
		{
			Vector3 v = pos + rot * Vector3.Scale(scale, p);
			return parentT == null ? v : parentT.toWorld(v);
		}
		Vector3 toLocal(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rot) * ((parentT == null ? p : parentT.toLocal(p)) - pos);
			return new Vector3(v.x / scale.x, v.y / scale.y, v.z / scale.z);
		}

		public void Translate(Vector3 t) { Translate(t, Space.Self); }
		public void Translate(Vector3 t, Space relativeTo) { position += relativeTo == Space.World ? t : rotation * t; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }

		public void Rotate(float x, float y, float z) { Rotate(x, y, z, Space.Self); }
		public void Rotate(float x, float y, float z, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(x, y, z);
			if (relativeTo == Space.Self) rot = rot * q;
			else rotation = q * rotation;
		}
		public void Rotate(Vector3 axis, float angle) { rot = rot * Quaternion.AngleAxis(angle, axis); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
		}
	}
}
