// Stand-in for Unity's Transform and RectTransform (engine stand-in): a hierarchy with local and world space math.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { Self }

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentValue;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentValue; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p, bool worldPositionStays) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			Host.ChangeActive(gameObject, () => {
				if (parentValue != null)
					parentValue.children.Remove(this);
				parentValue = p;
				if (p != null)
					p.children.Add(this);
			});
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
		}

		// a RectTransform added to an object takes the place of its Transform
		internal void MoveTo(Transform t) {
			t.localPosition = localPosition;
			t.localRotation = localRotation;
			t.localScale = localScale;
			t.parentValue = parentValue;
			if (parentValue != null)
				parentValue.children[parentValue.children.IndexOf(this)] = t;
			foreach (Transform child in children) {
				child.parentValue = t;
				t.children.Add(child);
			}
		}

		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Transform Find(string n) {
			Transform t = this;
			foreach (string part in n.Split('/')) {
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}

		public Vector3 position {
			get { return parentValue != null ? parentValue.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parentValue != null ? parentValue.InverseTransformPoint(value) : value; }
		}
		public Quaternion rotation {
			get { return parentValue != null ? parentValue.rotation * localRotation : localRotation; }
			set { localRotation = parentValue != null ? Quaternion.Inverse(parentValue.rotation) * value : value; }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}
		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}
		public Vector3 lossyScale {
			get { return parentValue != null ? Vector3.Scale(parentValue.lossyScale, localScale) : localScale; }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentValue != null ? parentValue.TransformPoint(local) : local;
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 local = parentValue != null ? parentValue.InverseTransformPoint(p) : p;
			Vector3 v = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		/// <summary>
		/// The Space argument is ignored and the move always follows the object's own rotation.
		/// That is what Unity does for Space.Self, the one value this stub's Space has; the same
		/// holds for Rotate below.
		/// </summary>
		public void Translate(Vector3 v, Space relativeTo) { position += TransformDirection(v); }

		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(Vector3 euler, Space relativeTo) { localRotation = localRotation * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) {
			if ((worldPosition - position).sqrMagnitude > 1e-10f)
				rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
		}
	}

	/// <summary>
	/// RectTransform adds nothing in this stub, while Unity's carries anchors, pivot and size.
	/// </summary>
	public class RectTransform : Transform
	{
	}
}
