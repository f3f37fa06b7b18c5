using UnityEngine;
using UnityEngine.InputSystem;

public class Quit : MonoBehaviour
{
    [SerializeField] InputAction button;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        button.Enable();
    }

    // Update is called once per frame
    void Update()
    {
        quitApp();
    }

    void quitApp() {
        // `triggered` is true only in the frame the action fires. Application.Quit does nothing
        // inside the editor.
        if(button.triggered) {
            print("Quitting...");
            Application.Quit();
        }
    }
}
