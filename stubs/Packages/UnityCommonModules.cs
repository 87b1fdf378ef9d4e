// Stand-in for UnityCommon.Modules: Conditional (raises OnTrue when its condition holds) and AssignationCheck (components registered under a tag).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityCommon.Modules
{
    public class Conditional
    {
        private readonly Func<bool> condition;
        private bool state;

        public event EventHandler OnTrue;

        public Conditional(Func<bool> condition)
        {
            this.condition = condition;
        }

        // Sets the state by hand; setting it true raises OnTrue.
        public void SetConditional(bool value)
        {
            state = value;
            if (value)
                OnTrue?.Invoke(this, EventArgs.Empty);
        }

        // Runs the action when the condition holds.
        public void Action(System.Action action)
        {
            if (condition == null || condition())
                action?.Invoke();
        }

        // Evaluates the condition now; when it holds the state turns true and OnTrue is raised.
        public static void Manage(Conditional conditional) => conditional.SetConditional(conditional.condition == null || conditional.condition());
    }

    public static class AssignationCheck
    {
        private static readonly Dictionary<string, List<Component>> assigned = new Dictionary<string, List<Component>>();

        static AssignationCheck()
        {
            Engine.Resetting += assigned.Clear;
        }

        // Registers the component under the tag (once), dropping destroyed ones.
        public static void Assign(Component owner, string tag)
        {
            if (!assigned.TryGetValue(tag ?? "", out var list))
                assigned[tag ?? ""] = list = new List<Component>();
            list.RemoveAll(c => c == null);
            if (!list.Contains(owner))
                list.Add(owner);
        }

        // The live components registered under the tag.
        public static IReadOnlyList<Component> Assigned(string tag) =>
            assigned.TryGetValue(tag ?? "", out var list) ? list.FindAll(c => c != null) : new List<Component>();
    }
}
