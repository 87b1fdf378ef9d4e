// Stand-in for UnityCommon.Modules: Conditional (raises OnTrue when its condition holds) and AssignationCheck (takes registrations nothing reads back).
using System;
using UnityEngine;

namespace UnityCommon.Modules
{
    public class Conditional
    {
        private readonly Func<bool> condition;

        public event EventHandler OnTrue;

        public Conditional(Func<bool> condition)
        {
            this.condition = condition;
        }

        public void SetConditional(bool value)
        {
            if (value)
                OnTrue?.Invoke(this, EventArgs.Empty);
        }

        public void Action(System.Action action)
        {
            if (condition == null || condition())
                action?.Invoke();
        }

        public static void Manage(Conditional conditional) => conditional.SetConditional(conditional.condition == null || conditional.condition());
    }

    public static class AssignationCheck
    {
        public static void Assign(Component owner, string tag) { }
    }
}
