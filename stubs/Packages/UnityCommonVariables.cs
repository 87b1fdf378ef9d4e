// Stand-in for UnityCommon.Variables: variable assets holding one value under every spelling the game uses, announcing changes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityCommon.Variables
{
    public abstract class Variable<T> : ScriptableObject
    {
        [SerializeField]
        private T storedValue;

        public UnityEvent<T> variableChanged = new UnityEvent<T>();

        public T Value
        {
            get => storedValue;
            set
            {
                if (EqualityComparer<T>.Default.Equals(storedValue, value))
                    return;
                storedValue = value;
                variableChanged?.Invoke(value);
            }
        }

        public T value { get => Value; set => Value = value; }

        public T variable { get => Value; set => Value = value; }

        public void SetValue(T v) => Value = v;

        public static implicit operator T(Variable<T> v) => v.Value;
    }

    public class IntVariable : Variable<int> { }

    public class BoolVariable : Variable<bool> { }

    public class StringVariable : Variable<string> { }
}
