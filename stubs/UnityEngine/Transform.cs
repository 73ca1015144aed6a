// Stand-in for the Unity engine (host, not rebuilt): Transform (hierarchy, local/world position, rotation, scale) and RectTransform.
using System.Collections;
using System.Collections.Generic;
using Stubs;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		internal Transform par;
		internal List<Transform> kids = new List<Transform>();

		public Vector3 localPosition { get => lp; set => lp = value; }
		/// <summary>
		/// Read-only in this stub, while Unity's Transform.localRotation can also be set.
		/// </summary>
		public Quaternion localRotation => lr;
		public Vector3 localScale { get => ls; set => ls = value; }
		/// <summary>
		/// Write-only in this stub, while Unity's localEulerAngles can also be read.
		/// </summary>
		public Vector3 localEulerAngles { set => lr = Quaternion.Euler(value); }
		public Vector3 position { get => par == null ? lp : par.TransformPoint(lp); set => lp = par == null ? value : par.InverseTransformPoint(value); }
		public Quaternion rotation { get => par == null ? lr : par.rotation * lr; set => lr = par == null ? value : Quaternion.Inverse(par.rotation) * value; }
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 lossyScale => par == null ? ls : Vector3.Scale(par.lossyScale, ls);
		public Vector3 right => rotation * Vector3.right;

		public Vector3 TransformPoint(Vector3 p)
		{
			p = lr * Vector3.Scale(ls, p) + lp;
			return par == null ? p : par.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (par != null) p = par.InverseTransformPoint(p);
			p = Quaternion.Inverse(lr) * (p - lp);
			return new Vector3(Div(p.x, ls.x), Div(p.y, ls.y), Div(p.z, ls.z));
		}

		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public Transform parent { get => par; set => SetParent(value); }

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.par != null) t = t.par;
				return t;
			}
		}

		public int childCount => kids.Count;
		public Transform GetChild(int index) => kids[index];

		// Index-based as in Unity: changing the children while iterating shows.
		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < kids.Count; i++) yield return kids[i];
		}

		// A path of child names ("a/b"), inactive children included.
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = t.kids.Find(k => k.go.name == part);
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public void SetParent(Transform p) => SetParent(p, true);

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == (object)par) return;
			for (Transform t = p; t != null; t = t.par)
				if (t == (object)this) { Debug.LogError("Cannot make a transform a child of itself or of its children."); return; }
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			par?.kids.Remove(this);
			par = p;
			if (p != null)
			{
				p.kids.Add(this);
				Engine.SetWhere(go, p.go.where);
			}
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 s = p == null ? Vector3.one : p.lossyScale;
				ls = new Vector3(Div(ws.x, s.x), Div(ws.y, s.y), Div(ws.z, s.z));
			}
			Engine.Refresh(go);
		}

		// About the local axes.
		public void Rotate(Vector3 eulers) => lr = lr * Quaternion.Euler(eulers);
		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
		}

		// Takes this transform's place (AddComponent<RectTransform>()).
		internal void Replace(Transform n)
		{
			n.go = go; n.lp = lp; n.lr = lr; n.ls = ls; n.par = par; n.kids = kids; n.awoken = awoken;
			if (par != null) par.kids[par.kids.IndexOf(this)] = n;
			foreach (Transform k in kids) k.par = n;
			go.comps[0] = n;
			go.tr = n;
			destroyed = true;
		}
	}

	// Anchors and pivot at the parent's centre: the offsets are the local x/y less or plus half the size, as in Unity.
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);

		public Vector2 offsetMin { get => (Vector2)lp - sizeDelta / 2; set => SetOffsets(value, offsetMax); }
		public Vector2 offsetMax { get => (Vector2)lp + sizeDelta / 2; set => SetOffsets(offsetMin, value); }

		void SetOffsets(Vector2 min, Vector2 max)
		{
			sizeDelta = max - min;
			lp = new Vector3((min.x + max.x) / 2, (min.y + max.y) / 2, lp.z);
		}
	}
}
