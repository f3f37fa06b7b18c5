// The stand-in for Unity's input system (see UnityEngine.cs): keys held down, by name.
using System.Collections.Generic;

namespace UnityEngine.InputSystem;

public class Keyboard
{
    /// <summary>
    /// Never null here; in Unity, current is null when no keyboard is connected.
    /// </summary>
    public static Keyboard current = new();
    internal static HashSet<string> held = new(), heldBefore = new();
    public KeyControl lKey => new KeyControl { key = "l" };
    public KeyControl cKey => new KeyControl { key = "c" };
}

public class KeyControl
{
    internal string key;
    public bool isPressed => Keyboard.held.Contains(key);
    public bool wasPressedThisFrame => isPressed && !Keyboard.heldBefore.Contains(key);
}

public class InputAction
{
    KeyControl positive, negative;
    bool enabled;
    public bool triggered => enabled && positive.wasPressedThisFrame;

    public InputAction(string key, string negativeKey = null) {
        positive = new KeyControl { key = key };
        negative = new KeyControl { key = negativeKey };
    }

    public void Enable() => enabled = true;
    public bool IsPressed() => enabled && positive.isPressed;
    public T ReadValue<T>() => (T)(object)(float)(!enabled ? 0 : positive.isPressed ? 1 : negative.isPressed ? -1 : 0);
}
