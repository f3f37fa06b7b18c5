/*
 * Reacts to this object's collisions by tag. A "Finish" hit plays victory effects and, after delay
 * + 1 s, loads the next scene in build order, wrapping to the first. Any tag other than "Friendly"
 * or "Finish" plays crash effects and reloads the current scene after delay + 0.8 s. Both
 * sequences clear isControlleble and disable Movement. Update polls debug keys: L skips to the
 * next scene and C toggles collision handling.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

public class Collusion : MonoBehaviour
{
    [SerializeField] float delay;
    [SerializeField] AudioClip Victory;
    [SerializeField] AudioClip Defeat;
    [SerializeField] ParticleSystem VictoryParticle;
    [SerializeField] ParticleSystem DefeatParticle;
    [SerializeField] InputAction Next;
    [SerializeField] InputAction Back;
    AudioSource audioSource;
    bool isControlleble = true;
    bool isCollidable = true;

    void Start() {
        audioSource = GetComponent<AudioSource>();
    }
    // Update is called once per frame
    void Update()
    {
        debugKeys();
    }

    void OnCollisionEnter(Collision other) {
        // isControlleble is never set back to true, so hits during the delay cannot start a second
        // sequence or scene load.
        if(!isControlleble || !isCollidable) {return;}
        switch(other.gameObject.tag) {
            case "Friendly":
                break;
            case "Finish":
                SuccessSequance();
                break;
            default:
                CrashSequance();
                break;
        }
    }

    void SuccessSequance() {
        VictoryParticle.Play();
        isControlleble = false;
        audioSource.Stop();
        audioSource.PlayOneShot(Victory);
        GetComponent<Movement>().enabled=false;
        // Invoke looks the method up by its name string, so nextScene must keep this exact name.
        Invoke("nextScene", delay +1f);
    }

    void CrashSequance() {
        DefeatParticle.Play();
        isControlleble = false;
        audioSource.Stop();
        audioSource.PlayOneShot(Defeat);
        GetComponent<Movement>().enabled=false;
        Invoke("reloadScene", delay +0.8f);
    }

    void reloadScene() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    
    void nextScene() {
        int currentIndex = SceneManager.GetActiveScene().buildIndex;
        currentIndex ++;
        // Example: with 3 scenes in build settings, index 2 becomes 3, which equals the count, so
        // it wraps to 0.
        if(currentIndex == SceneManager.sceneCountInBuildSettings){
            currentIndex = 0;
        }
        SceneManager.LoadScene(currentIndex);
    }

    void debugKeys() {
        if(Keyboard.current.lKey.wasPressedThisFrame) {
            nextScene();
        } else if(Keyboard.current.cKey.wasPressedThisFrame) {
            // While isCollidable is false, OnCollisionEnter returns early, so hits neither crash
            // nor finish.
            isCollidable = !isCollidable;
        }
    }
}
