/*
 * Binds a component's state methods once by reflection and then dispatches to them. Initialize
 * stores one delegate for each method it finds, ChangeState runs the old state's _Exit and then
 * the new state's _Enter, and a Driver on the same GameObject calls _Update and _LateUpdate every
 * frame. Until the first ChangeState the state is null, so nothing is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Calls the component's &lt;STATE&gt;_Enter, _Update, _LateUpdate and _Exit methods by name. An _Enter
/// returning IEnumerator runs as a coroutine and keeps running after the state changes.
/// </summary>
public class StateMachine
{
    private MonoBehaviour comp;
    private Enum state;
    private Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>();

    public static void Initialize<TComp, TState>(TComp comp) where TComp : StateMachineBehaviour<TComp> where TState : struct
    {
        StateMachine machine = new StateMachine();
        machine.comp = comp;
        foreach (string name in Enum.GetNames(typeof(TState)))
        {
            foreach (string suffix in new[] { "_Enter", "_Update", "_LateUpdate", "_Exit" })
            {
                // Only parameterless instance methods, public or not, match, and each is keyed by
                // the enum name plus the suffix, such as WAVINGROD_Enter.
                MethodInfo m = typeof(TComp).GetMethod(name + suffix, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    // Methods that return IEnumerator are kept as Func<IEnumerator>, so call can
                    // start them as coroutines.
                    Type type = m.ReturnType == typeof(IEnumerator) ? typeof(Func<IEnumerator>) : typeof(Action);
                    machine.handlers[name + suffix] = Delegate.CreateDelegate(type, comp, m);
                }
            }
        }
        comp.StateMachine = machine;
        comp.gameObject.AddComponent<Driver>().machine = machine;
    }

    public Enum GetState()
    {
        return state;
    }

    public void ChangeState(Enum next)
    {
        if (state != null)
        {
            call("_Exit");
        }
        state = next;
        Debug.Log(comp.GetType().Name + " " + next);
        call("_Enter");
    }

    private void call(string suffix)
    {
        Delegate d;
        // In the concatenation the enum turns into its name, so the key matches the one Initialize
        // stored; a state with no such method is skipped.
        if (state == null || !handlers.TryGetValue(state + suffix, out d))
        {
            return;
        }
        Func<IEnumerator> routine = d as Func<IEnumerator>;
        if (routine != null)
        {
            comp.StartCoroutine(routine());
        }
        else
        {
            ((Action)d)();
        }
    }

    /// <summary>
    /// Kept apart from the component, whose own Update or LateUpdate would hide the machine's.
    /// </summary>
    private class Driver : MonoBehaviour
    {
        public StateMachine machine;

        void Update()
        {
            machine.call("_Update");
        }

        void LateUpdate()
        {
            machine.call("_LateUpdate");
        }
    }
}
