// Stand-in for UnityEngine.Transform: position, rotation and scale in a parent/child tree.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;

        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = Quaternion.Normalize(value); }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
        public Vector3 localEulerAngles { get => m_LocalRotation.eulerAngles; set => m_LocalRotation = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => (object)m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => (object)m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            set => m_LocalRotation = Quaternion.Normalize((object)m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value);
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => (object)m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Transform parent { get => m_Parent; set => SetParent(value, true); }
        public Transform root { get { Transform t = this; while ((object)t.m_Parent != null) t = t.m_Parent; return t; } }
        public int childCount => m_Children.Count;

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if ((object)parent != null && parent.m_Destroyed) parent = null;
            if (ReferenceEquals(parent, m_Parent) || ((object)parent != null && parent.IsChildOf(this))) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            bool wasActive = m_GameObject.activeInHierarchy, wasPrefab = m_GameObject.IsPrefab;
            m_Parent?.m_Children.Remove(this);
            m_Parent = parent;
            parent?.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 ps = (object)parent == null ? Vector3.one : parent.lossyScale;
                m_LocalScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            if (wasActive != m_GameObject.activeInHierarchy || (wasPrefab && !m_GameObject.IsPrefab)) Engine.RefreshTree(m_GameObject);
        }

        internal static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public Vector3 TransformPoint(Vector3 p)
        {
            p = m_LocalRotation * Vector3.Scale(m_LocalScale, p) + m_LocalPosition;
            return (object)m_Parent == null ? p : m_Parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if ((object)m_Parent != null) p = m_Parent.InverseTransformPoint(p);
            p = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
            return new Vector3(Div(p.x, m_LocalScale.x), Div(p.y, m_LocalScale.y), Div(p.z, m_LocalScale.z));
        }

        public void Rotate(Vector3 eulers) => localRotation = m_LocalRotation * Quaternion.Euler(eulers);
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException here, where Unity throws
        /// UnityException.
        /// </summary>
        public Transform GetChild(int index) => m_Children[index];

        /// <summary>
        /// Only a direct child with exactly this name matches; Unity also takes a path such as
        /// child/grandchild, which finds nothing here.
        /// </summary>
        public Transform Find(string n)
        {
            foreach (Transform c in m_Children) if (c.m_GameObject.m_Name == n) return c;
            return null;
        }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; (object)t != null; t = t.m_Parent) if (ReferenceEquals(t, parent)) return true;
            return false;
        }

        public int GetSiblingIndex()
        {
            if ((object)m_Parent != null) return m_Parent.m_Children.IndexOf(this);
            int i = 0;
            foreach (GameObject go in Engine.s_Objects)
            {
                if (ReferenceEquals(go, m_GameObject)) return i;
                if ((object)go.m_Transform.m_Parent == null && go.IsPrefab == m_GameObject.IsPrefab) i++;
            }
            return 0;
        }
    }
}
