// The start, doing the engine's part: it lays out the levels, then plays from standard input as README.md says.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

GameObject rocket = null;
Transform obstacle = null;
ParticleSystem[] particles = null;
SceneManager.sceneCountInBuildSettings = 2;
// Runs on each LoadScene after the stub clears the scripts, so every level start rebuilds the
// rocket, obstacle and particles and reassigns the variables the loop below reads.
SceneManager.levelBuilder = level => {
    new GameObject("Untagged").AddComponent<Quit>(new { button = new InputAction("escape") });
    obstacle = new GameObject("Untagged").AddComponent<Oscillation>(new { movementVector = new Vector3(0, 4, 0), speed = 0.5f }).transform;
    rocket = new GameObject("Player");
    rocket.AddComponent<Rigidbody>();
    rocket.AddComponent<AudioSource>();
    // Indices 0 to 2 are the main, left and right engines, in the order of the names on the status
    // line; 3 is victory and 4 is defeat.
    particles = Enumerable.Range(0, 5).Select(i => new ParticleSystem()).ToArray();
    // The property names of each anonymous object must match private fields of the component;
    // rotation reads +1 while d is held and -1 while a is held.
    rocket.AddComponent<Movement>(new { thrust = new InputAction("space"), rotation = new InputAction("d", "a"),
        MainEngine = new AudioClip { name = "MainEngine" }, MainEngineParticles = particles[0], LeftEngineParticles = particles[1], RightEngineParticles = particles[2] });
    rocket.AddComponent<Collusion>(new { delay = 1f, Victory = new AudioClip { name = "Victory" }, Defeat = new AudioClip { name = "Defeat" },
        VictoryParticle = particles[3], DefeatParticle = particles[4] });
};
SceneManager.LoadScene(0);
string line;
while(!Application.isQuitting && (line = Console.ReadLine()) != null) {
    // A line "hit X" sends a collision with an object tagged with the rest of the line, without
    // advancing time; any other line is one frame, with its space-separated words as the held
    // keys.
    if(line.StartsWith("hit ")) {
        rocket.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject(line.Substring(4)) });
    } else {
        PlayerLoop.Frame(line.Split());
    }
    AudioSource audio = rocket.GetComponent<AudioSource>();
    string engines = string.Join(",", new[] { "main", "left", "right" }.Where((name, i) => particles[i].isPlaying));
    Console.WriteLine($"time={Time.time:0.00} level={SceneManager.GetActiveScene().buildIndex} rotation={rocket.transform.eulerAngles.z:0.##}"
        + $" force={rocket.GetComponent<Rigidbody>().relativeForce} engines={(engines == "" ? "none" : engines)}"
        + $" sound={(audio.isPlaying ? audio.clip.name : "none")} moving={rocket.GetComponent<Movement>().enabled}"
        + $" victory={particles[3].isPlaying} defeat={particles[4].isPlaying} obstacle={obstacle.position}");
}
