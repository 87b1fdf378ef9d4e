// Stand-in for UnityEngine.MonoBehaviour: script component; coroutines and Invoke run by Engine, which also sends the life-cycle messages.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_Started, m_EnabledState;
        internal int m_Order;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutines(this, c => c == routine);
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);

        public static void print(object message) => System.Console.WriteLine(message ?? "Null");
    }
}
