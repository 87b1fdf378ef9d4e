// Stand-in for the Unity player loop: host hooks (scenes, frames, prefabs, reset) and the life cycle, cloning and destroying behind the UnityEngine objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static bool ThrowExceptions;
        public static event Action Updated;
        public static event Action Resetting;

        internal static int s_NextId;
        static bool s_Loading, s_InReset;
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider> s_Colliders = new List<Collider>();
        internal static readonly List<Camera> s_Cameras = new List<Camera>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
        internal static readonly SortedDictionary<int, KeyValuePair<string, Action>> s_Scenes = new SortedDictionary<int, KeyValuePair<string, Action>>();
        static int s_PendingScene = -1;
        internal static Scene s_ActiveScene = new Scene(-1);
        static Dictionary<long, KeyValuePair<Collider, Collider>> s_Overlaps = new Dictionary<long, KeyValuePair<Collider, Collider>>();
        static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
        static readonly object Keep = new object();
        static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        class InvokeEntry { public MonoBehaviour owner; public string name; public double at; public int frame; public bool done; }

        // ---- host API ----
        public static void RegisterScene(int index, string name, Action build) => s_Scenes[index] = new KeyValuePair<string, Action>(name, build);

        public static IEnumerable<GameObject> AllObjects => new List<GameObject>(SceneObjects(true));

        public static void MarkPrefab(GameObject go)
        {
            go.m_Prefab = true;
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                mb.m_EnabledState = false;
                StopCoroutines(mb, c => true);
            }
        }

        public static void LoadScene(int index)
        {
            if (!s_Scenes.TryGetValue(index, out var scene)) throw new ArgumentException("Scene " + index + " is not registered.");
            s_PendingScene = -1;
            foreach (GameObject go in s_Objects.ToArray())
                if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null && !go.m_DontDestroy) DestroyNow(go);
            s_ActiveScene = new Scene(index);
            s_Loading = true;
            try { scene.Value?.Invoke(); }
            finally { s_Loading = false; }
            foreach (MonoBehaviour mb in s_Behaviours.ToArray()) Refresh(mb);
            SceneManager.RaiseLoaded(s_ActiveScene);
        }

        public static void Step()
        {
            Time.Advance();
            Input.NextFrame();
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                    if (!mb.m_Destroyed && !mb.m_Started && mb.m_EnabledState)
                    {
                        any = true;
                        mb.m_Started = true;
                        if (CallMessage(mb, "Start", null) is IEnumerator e) StartCoroutine(mb, e);
                    }
                if (!any) break;
            }
            // OnMouseDown goes to the collider under the pointer, seen from the main camera.
            if (Input.GetMouseButtonDown(0) && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit mouseHit))
                mouseHit.collider.gameObject.SendMessage("OnMouseDown", null);
            // FixedUpdate runs exactly once per Step here, while Unity runs it zero or more times
            // in a frame, depending on the fixed timestep and the time that has passed.
            RunPhase("FixedUpdate");
            RunPhase("Update");
            RunCoroutines();
            RunInvokes();
            if (Updated != null)
                foreach (Action a in Updated.GetInvocationList())
                    try { a(); } catch (Exception e) { Report(e); }
            RunPhase("LateUpdate");
            CheckTriggers();
            RunPhase("OnGUI");
            for (int pass = 0; pass < 10; pass++)
            {
                var due = s_DestroyQueue.FindAll(p => p.Key.m_Destroyed || Time.s_Time >= p.Value - 1E-06);
                if (due.Count == 0) break;
                s_DestroyQueue.RemoveAll(p => p.Key.m_Destroyed || Time.s_Time >= p.Value - 1E-06);
                foreach (var p in due) DestroyNow(p.Key);
            }
            if (s_PendingScene >= 0) LoadScene(s_PendingScene);
        }

        public static void Reset()
        {
            s_InReset = true;
            try
            {
                foreach (GameObject go in s_Objects.ToArray())
                    if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null) DestroyNow(go);
            }
            finally { s_InReset = false; }
            s_Objects.Clear(); s_Behaviours.Clear(); s_Colliders.Clear(); s_Cameras.Clear();
            s_Coroutines.Clear(); s_Invokes.Clear(); s_DestroyQueue.Clear(); s_Overlaps.Clear();
            s_PendingScene = -1;
            s_Loading = false;
            s_ActiveScene = new Scene(-1);
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            SceneManager.ClearHandlers();
            Resetting?.Invoke();
        }

        // ---- registration ----
        internal static void Register(GameObject go) => s_Objects.Add(go);

        internal static void Attach(GameObject go, Component c)
        {
            c.m_GameObject = go;
            go.m_Components.Add(c);
            if (c is Transform t && (object)go.m_Transform == null) go.m_Transform = t;
            if (c is MonoBehaviour mb)
            {
                mb.m_Order = mb.GetType().GetCustomAttribute<DefaultExecutionOrder>(false)?.order ?? 0;
                int i = s_Behaviours.Count;
                while (i > 0 && s_Behaviours[i - 1].m_Order > mb.m_Order) i--;
                s_Behaviours.Insert(i, mb);
            }
            else if (c is Collider col) s_Colliders.Add(col);
            else if (c is Camera cam) s_Cameras.Add(cam);
        }

        internal static RectTransform MakeRect(GameObject go)
        {
            Transform old = go.m_Transform;
            var r = new RectTransform { m_GameObject = go, m_LocalPosition = old.m_LocalPosition, m_LocalRotation = old.m_LocalRotation, m_LocalScale = old.m_LocalScale, m_Parent = old.m_Parent };
            if ((object)old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = r;
            r.m_Children.AddRange(old.m_Children);
            foreach (Transform c in r.m_Children) c.m_Parent = r;
            go.m_Components[go.m_Components.IndexOf(old)] = r;
            go.m_Transform = r;
            old.m_Destroyed = true;
            return r;
        }

        internal static IEnumerable<GameObject> SceneObjects(bool includeInactive)
        {
            foreach (GameObject go in s_Objects.ToArray())
                if (!go.m_Destroyed && !go.IsPrefab && (includeInactive || go.activeInHierarchy)) yield return go;
        }

        internal static IEnumerable<Object> Live(Type type)
        {
            foreach (GameObject go in SceneObjects(false))
            {
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_Components.ToArray())
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- life cycle ----
        internal static void Refresh(MonoBehaviour mb)
        {
            GameObject go = mb.m_GameObject;
            if (s_Loading || mb.m_Destroyed || (object)go == null || go.m_Destroyed || go.IsPrefab) return;
            if (go.activeInHierarchy)
            {
                if (!mb.m_Awoken)
                {
                    mb.m_Awoken = true;
                    CallMessage(mb, "Awake", null);
                    if (mb.m_Destroyed || !go.activeInHierarchy) return;
                }
                if (mb.m_Enabled && !mb.m_EnabledState) { mb.m_EnabledState = true; CallMessage(mb, "OnEnable", null); }
                else if (!mb.m_Enabled && mb.m_EnabledState) { mb.m_EnabledState = false; CallMessage(mb, "OnDisable", null); }
            }
            else
            {
                if (mb.m_EnabledState) { mb.m_EnabledState = false; CallMessage(mb, "OnDisable", null); }
                StopCoroutines(mb, c => true);
            }
        }

        internal static void RefreshTree(GameObject go)
        {
            if (s_Loading || go.m_Destroyed || go.IsPrefab) return;
            foreach (Component c in go.m_Components.ToArray()) if (c is MonoBehaviour mb) Refresh(mb);
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) RefreshTree(child.m_GameObject);
        }

        static void RunPhase(string name)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_Started && mb.m_EnabledState) CallMessage(mb, name, null);
        }

        internal static object CallMessage(Object target, string name, object arg)
        {
            MethodInfo[] ms = FindMethods(target.GetType(), name);
            if (ms.Length == 0) return null;
            MethodInfo m = null;
            foreach (MethodInfo c in ms)
                if (c.GetParameters().Length == (arg == null ? 0 : 1)) { m = c; break; }
            if (m == null && arg != null) m = Array.Find(ms, c => c.GetParameters().Length == 0);
            if (m == null) return null;
            object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
            return null;
        }

        static MethodInfo[] FindMethods(Type type, string name)
        {
            if (s_Methods.TryGetValue((type, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
                if (list.Count > 0) break;
            }
            return s_Methods[(type, name)] = list.ToArray();
        }

        internal static void Report(Exception e)
        {
            // If ThrowExceptions is set and no Reset is running, the exception is rethrown to the
            // host with its original stack. Otherwise it is printed and the frame goes on, much as
            // Unity logs a script exception and carries on.
            if (ThrowExceptions && !s_InReset) ExceptionDispatchInfo.Capture(e).Throw();
            string line = e.StackTrace?.Split('\n')[0].Trim();
            Console.WriteLine(e.GetType().Name + ": " + e.Message + (string.IsNullOrEmpty(line) ? "" : "\n" + line));
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // A routine whose owner is inactive or destroyed is dropped here, and null is returned
            // with no message. Unity logs an error when a coroutine is started on an inactive
            // object.
            if (routine == null || owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy) return null;
            var c = new Coroutine { m_Owner = owner, m_Routine = routine };
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        // Runs the routine to its next yield; a nested routine or coroutine that has already ended lets it go on at once, and one that ends resumes its waiters.
        static void Advance(Coroutine c)
        {
            while (true)
            {
                c.m_Frame = Time.frameCount;
                c.m_Wait = null;
                bool more;
                try { more = c.m_Routine.MoveNext(); }
                catch (Exception e) { c.m_Done = true; Report(e); return; }
                if (!more || c.m_Done)
                {
                    c.m_Done = true;
                    foreach (Coroutine w in s_Coroutines.ToArray())
                        if (!w.m_Done && w.m_Wait == c && !w.m_Owner.m_Destroyed && w.m_Owner.m_GameObject.activeInHierarchy) Advance(w);
                    return;
                }
                object y = c.m_Routine.Current;
                if (y is WaitForSeconds s) { c.m_Wait = s; c.m_ResumeAt = Time.s_Time + s.m_Seconds; }
                else if (y is CustomYieldInstruction) c.m_Wait = y;
                else if (y is IEnumerator e) y = StartCoroutine(c.m_Owner, e);
                if (y is Coroutine co) { c.m_Wait = co; if (co.m_Done) continue; }
                return;
            }
        }

        static bool Ready(Coroutine c)
        {
            if (Time.frameCount <= c.m_Frame) return false;
            switch (c.m_Wait)
            {
                case WaitForSeconds _: return Time.s_Time >= c.m_ResumeAt - 1E-05;
                case CustomYieldInstruction y: return !y.keepWaiting;
                case Coroutine o: return o.m_Done;
                default: return true;
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Destroyed || !c.m_Owner.m_GameObject.activeInHierarchy) { c.m_Done = true; continue; }
                if (Ready(c)) Advance(c);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Coroutines) if (ReferenceEquals(c.m_Owner, owner) && match(c)) c.m_Done = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float time) =>
            s_Invokes.Add(new InvokeEntry { owner = owner, name = name, at = Time.s_Time + time, frame = Time.frameCount });

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.done) continue;
                if (e.owner.m_Destroyed) { e.done = true; continue; }
                if (Time.frameCount <= e.frame || Time.s_Time < e.at - 1E-05) continue;
                e.done = true;
                CallMessage(e.owner, e.name, null);
            }
            s_Invokes.RemoveAll(e => e.done);
        }

        // ---- triggers ----
        static void CheckTriggers()
        {
            var cols = s_Colliders.FindAll(c => !c.m_Destroyed && c.enabled && c.m_GameObject.activeInHierarchy && !c.m_GameObject.IsPrefab);
            var now = new Dictionary<long, KeyValuePair<Collider, Collider>>();
            var enters = new List<KeyValuePair<Collider, Collider>>();
            var bounds = cols.ConvertAll(c => c.bounds);
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // A pair counts as a trigger contact without any Rigidbody. Unity sends
                    // trigger messages only when at least one of the two colliders has a
                    // Rigidbody.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform)) continue;
                    // Only the axis-aligned bounds are tested for overlap here. Unity tests the
                    // actual collider shapes, so rotated or round colliders can report contacts
                    // here that Unity would not.
                    if (!bounds[i].Intersects(bounds[j])) continue;
                    long key = ((long)Math.Min(a.m_InstanceID, b.m_InstanceID) << 32) | (uint)Math.Max(a.m_InstanceID, b.m_InstanceID);
                    var pair = new KeyValuePair<Collider, Collider>(a, b);
                    now[key] = pair;
                    if (!s_Overlaps.ContainsKey(key)) enters.Add(pair);
                }
            var exits = new List<KeyValuePair<Collider, Collider>>();
            var live = new HashSet<Collider>(cols);
            foreach (var kv in s_Overlaps)
                if (!now.ContainsKey(kv.Key) && live.Contains(kv.Value.Key) && live.Contains(kv.Value.Value)) exits.Add(kv.Value);
            s_Overlaps = now;
            // Only OnTriggerEnter and OnTriggerExit are sent. Unity also sends OnTriggerStay on
            // each physics step while a pair keeps overlapping.
            foreach (var p in enters) { SendTrigger(p.Key, "OnTriggerEnter", p.Value); SendTrigger(p.Value, "OnTriggerEnter", p.Key); }
            foreach (var p in exits) { SendTrigger(p.Key, "OnTriggerExit", p.Value); SendTrigger(p.Value, "OnTriggerExit", p.Key); }
        }

        static void SendTrigger(Collider c, string message, Collider other)
        {
            if (c.m_Destroyed) return;
            GameObject go = c.m_GameObject;
            Send(go, message, other);
            Rigidbody rb = c.attachedRigidbody;
            if ((object)rb != null && !ReferenceEquals(rb.m_GameObject, go)) Send(rb.m_GameObject, message, other);
        }

        static void Send(GameObject go, string message, object arg)
        {
            foreach (Component comp in go.m_Components.ToArray())
                if (comp is MonoBehaviour mb && !mb.m_Destroyed && mb.m_Awoken) CallMessage(mb, message, arg);
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj, float t) => s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));

        internal static void DestroyNow(Object obj)
        {
            if (obj == null || obj.m_Dying) return;
            if (obj is GameObject go)
            {
                var list = new List<GameObject>();
                Collect(go, list);
                foreach (GameObject g in list) g.m_Dying = true;
                foreach (GameObject g in list)
                    foreach (Component c in g.m_Components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_EnabledState) { mb.m_EnabledState = false; CallMessage(mb, "OnDisable", null); }
                foreach (GameObject g in list)
                    foreach (Component c in g.m_Components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) CallMessage(mb, "OnDestroy", null);
                foreach (GameObject g in list)
                {
                    g.m_Destroyed = true;
                    foreach (Component c in g.m_Components) c.m_Destroyed = true;
                }
                go.m_Transform.m_Parent?.m_Children.Remove(go.m_Transform);
                Sweep();
            }
            else if (obj is Component comp)
            {
                // Destroying a Transform is ignored here without a message. Unity logs an error
                // saying that a Transform cannot be destroyed.
                if (comp is Transform) return;
                comp.m_Dying = true;
                if (comp is MonoBehaviour mb)
                {
                    if (mb.m_EnabledState) { mb.m_EnabledState = false; CallMessage(mb, "OnDisable", null); }
                    if (mb.m_Awoken) CallMessage(mb, "OnDestroy", null);
                }
                comp.m_Destroyed = true;
                comp.m_GameObject?.m_Components.Remove(comp);
                Sweep();
            }
            else
            {
                obj.m_Dying = true;
                CallMessage(obj, "OnDestroy", null);
                obj.m_Destroyed = true;
            }
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            if (go.m_Dying) return;
            list.Add(go);
            foreach (Transform c in go.m_Transform.m_Children) Collect(c.m_GameObject, list);
        }

        static void Sweep()
        {
            s_Objects.RemoveAll(o => o.m_Destroyed);
            s_Behaviours.RemoveAll(o => o.m_Destroyed);
            s_Colliders.RemoveAll(o => o.m_Destroyed);
            s_Cameras.RemoveAll(o => o.m_Destroyed);
        }

        // ---- scenes ----
        internal static void QueueScene(int index)
        {
            if (!s_Scenes.ContainsKey(index)) throw new ArgumentException("Scene " + index + " couldn't be loaded because it is not registered.");
            s_PendingScene = index;
        }

        internal static int SceneIndex(string name)
        {
            foreach (var kv in s_Scenes) if (kv.Value.Key == name) return kv.Key;
            throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it is not registered.");
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent, bool hasParent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)Create(so.GetType());
                CopyFields(so, copy, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
                copy.m_Name = so.m_Name + "(Clone)";
                return copy;
            }
            GameObject src = original as GameObject ?? ((Component)original).m_GameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(src, map);
            foreach (var kv in new List<KeyValuePair<object, object>>(map))
                if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map);
            clone.m_Name = src.m_Name + "(Clone)";
            Transform t = clone.m_Transform, st = src.m_Transform;
            if (hasParent && parent != null)
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
                if (worldStays)
                {
                    Vector3 ls = st.lossyScale, ps = parent.lossyScale;
                    t.position = st.position;
                    t.rotation = st.rotation;
                    t.m_LocalScale = new Vector3(Transform.Div(ls.x, ps.x), Transform.Div(ls.y, ps.y), Transform.Div(ls.z, ps.z));
                }
            }
            else { t.m_LocalPosition = st.position; t.m_LocalRotation = st.rotation; t.m_LocalScale = st.lossyScale; }
            if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
            RefreshTree(clone);
            return original is GameObject ? clone : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.m_Name, src.m_Transform is RectTransform ? new[] { typeof(RectTransform) } : null);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            Transform t = go.m_Transform, st = src.m_Transform;
            t.m_LocalPosition = st.m_LocalPosition; t.m_LocalRotation = st.m_LocalRotation; t.m_LocalScale = st.m_LocalScale;
            map[src] = go;
            map[st] = t;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform) continue;
                var nc = (Component)Create(c.GetType());
                if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                Attach(go, nc);
                map[c] = nc;
            }
            foreach (Transform child in st.m_Children)
            {
                GameObject cc = CloneTree(child.m_GameObject, map);
                cc.m_Transform.m_Parent = t;
                t.m_Children.Add(cc.m_Transform);
            }
            return go;
        }

        static object Create(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
        }

        static FieldInfo[] Fields(Type type)
        {
            if (s_Fields.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            // Every instance field below the engine base classes is gathered here, public or
            // private, serialized or not. Unity's Instantiate copies only serialized fields, so a
            // private unserialized field keeps its default in a Unity clone but is copied here.
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return s_Fields[type] = list.ToArray();
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
            {
                object v = CopyValue(f.GetValue(src), map, 0);
                if (v != Keep) f.SetValue(dst, v);
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            Type t = v.GetType();
            if (t.IsValueType || v is string || v is Type || v is MemberInfo) return v;
            if (v is Delegate d) return depth == 0 ? Keep : Remap(d, map);
            if (depth > 8) return v;
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e = CopyValue(a.GetValue(i), map, depth + 1); na.SetValue(e == Keep ? a.GetValue(i) : e, i); }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v) { object e = CopyValue(item, map, depth + 1); nl.Add(e == Keep ? item : e); }
                return nl;
            }
            string ns = t.Namespace ?? "";
            bool system = ns == "System" || ns.StartsWith("System.");
            if (system) return depth == 0 ? Keep : v;
            if (t.IsDefined(typeof(SerializableAttribute), false) || ns.StartsWith("UnityEngine"))
            {
                object n = s_MemberwiseClone.Invoke(v, null);
                foreach (FieldInfo f in Fields(t))
                {
                    object fv = CopyValue(f.GetValue(v), map, depth + 1);
                    if (fv != Keep) f.SetValue(n, fv);
                }
                return n;
            }
            return v;
        }

        static Delegate Remap(Delegate d, Dictionary<object, object> map)
        {
            Delegate result = null;
            foreach (Delegate part in d.GetInvocationList())
            {
                Delegate p = part;
                if (part.Target is Object o && map.TryGetValue(o, out var m)) p = Delegate.CreateDelegate(part.GetType(), m, part.Method);
                result = Delegate.Combine(result, p);
            }
            return result;
        }
    }
}
