// Stand-in for UnityEngine.Animator: records triggers, bools, floats, ints, and layer weights so they can be read back; animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        Dictionary<int, object> parameters;
        Dictionary<int, float> layerWeights;
        List<string> triggers;

        public float speed = 1f;

        // Stand-in read-back: the triggers set, in order, and the last one.
        public List<string> Triggers => triggers ??= new List<string>();
        public string LastTrigger => Triggers.Count > 0 ? Triggers[Triggers.Count - 1] : null;
        public bool WasTriggered(string name) => Triggers.Contains(name);

        Dictionary<int, object> Parameters => parameters ??= new Dictionary<int, object>();
        Dictionary<int, float> LayerWeights => layerWeights ??= new Dictionary<int, float>();

        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char c in name) h = (h ^ c) * 16777619;
            lock (names) names[(int)h] = name;
            return (int)h;
        }

        static string NameOf(int id) { lock (names) return names.TryGetValue(id, out var n) ? n : id.ToString(); }
        T Get<T>(int id) => Parameters.TryGetValue(id, out var v) && v is T t ? t : default;

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));
        public void SetTrigger(int id) { Parameters[id] = true; Triggers.Add(NameOf(id)); }
        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);
        public void SetBool(int id, bool value) => Parameters[id] = value;
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public bool GetBool(int id) => Get<bool>(id);
        public void SetFloat(string name, float value) => SetFloat(StringToHash(name), value);
        public void SetFloat(int id, float value) => Parameters[id] = value;
        public float GetFloat(string name) => GetFloat(StringToHash(name));
        public float GetFloat(int id) => Get<float>(id);
        public void SetInteger(string name, int value) => SetInteger(StringToHash(name), value);
        public void SetInteger(int id, int value) => Parameters[id] = value;
        public int GetInteger(string name) => GetInteger(StringToHash(name));
        public int GetInteger(int id) => Get<int>(id);
        public void SetLayerWeight(int layerIndex, float weight) => LayerWeights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => LayerWeights.TryGetValue(layerIndex, out var w) ? w : layerIndex == 0 ? 1f : 0f;
    }

    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
