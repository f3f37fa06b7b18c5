/*
 * Each physics step reads the thrust and rotation inputs. Thrust pushes the Rigidbody along its
 * local up axis and runs the main engine particles. Rotation turns the transform about z and runs
 * a side particle system. Engine audio then follows the thrust input. Collusion disables this
 * component to end control, and OnEnable enables both input actions.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class Movement : MonoBehaviour
{
    [SerializeField] InputAction thrust;
    [SerializeField] InputAction rotation;
    [SerializeField] float thrustStrenght = 400f;
    [SerializeField] float rotationStrenght = 400f;
    [SerializeField] AudioClip MainEngine;
    [SerializeField] ParticleSystem MainEngineParticles;
    [SerializeField] ParticleSystem RightEngineParticles;
    [SerializeField] ParticleSystem LeftEngineParticles;
    Rigidbody rb;
    AudioSource audioSource;
    /// <summary>
    /// Per-step turn is rotationa * fixedDeltaTime * rotationStrenght. With a 0.02 s step and
    /// strength 400, that is 0.8 * 0.02 * 400 = 6.4 degrees per step. rotationd turns the other
    /// way.
    /// </summary>
    float rotationa = 0.8f;
    float rotationd = -0.8f;

    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody>();
    }

    void OnEnable() {
        thrust.Enable();
        rotation.Enable();
    }

    void FixedUpdate()
    {
        Thrust();
        Rotation();
        Audios();
    }

    void Thrust() {
        startThrust();
    }

    void startThrust() {
        if(thrust.IsPressed()) {
            MainEngineParticles.Play();
            // The force is scaled by the step length: 400 * 0.02 = 8 along local up each physics
            // step.
            rb.AddRelativeForce(Vector3.up * thrustStrenght * Time.fixedDeltaTime);
        } if(!thrust.IsPressed()) {
            MainEngineParticles.Stop();
        }
    }

    void Rotation() {
        // Physics rotation is frozen while the transform is turned directly, then released at the
        // end so collisions can rotate the ship again.
        rb.freezeRotation = true;
        float rotate = rotation.ReadValue<float>();
        // The exact comparison with -1 and 1 means only full axis values turn the ship. A partial
        // value such as 0.5 falls to the else branch and stops both side particle systems.
        if(rotate == -1) {
            // Starting only when not already playing keeps the effect from restarting on every
            // physics step.
            if(!RightEngineParticles.isPlaying) {
                RightEngineParticles.Stop();
                RightEngineParticles.Play();
            }
            transform.Rotate(0,0,rotationa * Time.fixedDeltaTime * rotationStrenght);
        } else if(rotate == 1) {
            if(!LeftEngineParticles.isPlaying) {
                LeftEngineParticles.Stop();
                LeftEngineParticles.Play();
            }
            transform.Rotate(0,0,rotationd * Time.fixedDeltaTime * rotationStrenght);
        }else {
            RightEngineParticles.Stop();
            LeftEngineParticles.Stop();
        }
        rb.freezeRotation = false;
    }

    void Audios() {
        if(thrust.IsPressed()) {
            // The clip starts only when nothing is playing, so it is not stacked every step.
            // Releasing thrust stops it.
            if(!audioSource.isPlaying) {
                audioSource.PlayOneShot(MainEngine);
            }
        } else if (audioSource.isPlaying) {
            audioSource.Stop();
        }
    }


}
