// Stand-in for Cinemachine: virtual cameras with their follow target, the brain reporting the live one, target groups of members.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Cinemachine
{
    public interface ICinemachineCamera { }

    public class CinemachineVirtualCamera : MonoBehaviour, ICinemachineCamera
    {
        internal static readonly List<CinemachineVirtualCamera> live = new List<CinemachineVirtualCamera>();

        public Transform m_Follow;

        public Transform Follow { get => m_Follow; set => m_Follow = value; }

        private void OnEnable()
        {
            live.Remove(this);
            live.Add(this);
        }

        private void OnDisable() => live.Remove(this);
    }

    public class CinemachineBrain : MonoBehaviour
    {
        // The most recently enabled virtual camera that is still live.
        public ICinemachineCamera ActiveVirtualCamera
        {
            get
            {
                CinemachineVirtualCamera.live.RemoveAll(c => c == null);
                return CinemachineVirtualCamera.live.FindLast(c => c.isActiveAndEnabled);
            }
        }
    }

    public class CinemachineTargetGroup : MonoBehaviour
    {
        public struct Target
        {
            public Transform target;
        }

        public Target[] m_Targets = new Target[0];

        // A camera's Follow transform read as the target group on it, as the follow cameras use it.
        public static explicit operator CinemachineTargetGroup(Transform t) => t == null ? null : t.GetComponent<CinemachineTargetGroup>();

        public void AddMember(Transform t, float weight, float radius)
        {
            if (Array.FindIndex(m_Targets, m => m.target == t) < 0)
                m_Targets = [.. m_Targets, new Target { target = t }];
        }

        public void RemoveMember(Transform t) => m_Targets = Array.FindAll(m_Targets, m => m.target != t);
    }
}
