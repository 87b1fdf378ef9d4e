// Stand-in for Lean Pool (Lean.Pool): Spawn reuses despawned copies of a prefab; Despawn (after an optional delay) deactivates and keeps them.
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Lean.Pool
{
    public static class LeanPool
    {
        static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>(ReferenceEqualityComparer.Instance);
        static readonly Dictionary<GameObject, List<GameObject>> despawned = new Dictionary<GameObject, List<GameObject>>(ReferenceEqualityComparer.Instance);
        static readonly List<(GameObject clone, float time)> delayed = new List<(GameObject, float)>();

        static LeanPool()
        {
            Engine.Resetting += () => { prefabOf.Clear(); despawned.Clear(); delayed.Clear(); };
            Engine.Updated += () =>
            {
                var due = delayed.FindAll(d => Time.time >= d.time);
                delayed.RemoveAll(d => Time.time >= d.time);
                foreach (var d in due) Despawn(d.clone);
            };
        }

        public static GameObject Spawn(GameObject prefab)
        {
            if (despawned.TryGetValue(prefab, out var free))
            {
                free.RemoveAll(c => c == null);
                if (free.Count > 0)
                {
                    var clone = free[free.Count - 1];
                    free.RemoveAt(free.Count - 1);
                    clone.transform.SetParent(null, false);
                    clone.SetActive(true);
                    return clone;
                }
            }
            var made = Object.Instantiate(prefab);
            prefabOf[made] = prefab;
            return made;
        }

        public static void Despawn(GameObject clone, float delay = 0f)
        {
            if (clone == null) return;
            if (delay > 0f) { delayed.Add((clone, Time.time + delay)); return; }
            delayed.RemoveAll(d => d.clone == clone);
            clone.SetActive(false);
            // A clone that was not spawned through the pool is only deactivated in this stub,
            // while Lean Pool warns about it and destroys it instead.
            if (!prefabOf.TryGetValue(clone, out var prefab)) return;
            if (!despawned.TryGetValue(prefab, out var free)) despawned[prefab] = free = new List<GameObject>();
            if (!free.Contains(clone)) free.Add(clone);
        }
    }
}
