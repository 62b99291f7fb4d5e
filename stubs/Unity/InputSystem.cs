// Stand-in for Unity's Input System package (not the package): an action that the host presses and
// releases as a key, a button or a stick would.
using System;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        bool enabled;
        readonly string name;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public InputAction(string name) { this.name = name; }

        public void Enable() => enabled = true;

        /// <summary>HOST: raises performed on an enabled action, with the value it reads.</summary>
        public void Press(object value = null)
        {
            if (enabled) performed?.Invoke(new CallbackContext(value));
        }

        /// <summary>HOST: raises canceled.</summary>
        public void Release()
        {
            if (enabled) canceled?.Invoke(new CallbackContext(null));
        }

        public struct CallbackContext
        {
            readonly object value;
            internal CallbackContext(object value) { this.value = value; }
            public T ReadValue<T>() => value is T t ? t : default;
        }
    }
}
