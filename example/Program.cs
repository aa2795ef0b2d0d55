// Does the engine's part: builds one character, calls Start once, then Update once a frame.
// Each line of standard input is a frame and names the keys held in it.
using System;
using System.Linq;
using UnityEngine;

// Builds one character with two limbs whose key presses all point at the shared music source, then
// sends Start once. After that, each line of standard input is one frame: Time.time is advanced,
// the held keys are set, Update is sent, and each limb's animator state and clip are printed along
// with the music volume.
AudioSource music = new GameObject().AddComponent<AudioSource>();
GameObject character = new GameObject();
Character script = character.AddComponent<Character>();
character.AddComponent<SetFirstFrameOnStart>();
script.limbs = new[]
{
    Limb("Stand", Key(KeyCode.A, "Walk", "steps", 0.5f), Key(KeyCode.D, "Kick", "kick", 0.25f), Key(KeyCode.S, "Crouch", null, 0.25f)),
    Limb("Hang", Key(KeyCode.Space, "Clap", "clap", 0.75f)),
};

character.SendMessage("Start");
Vector3 scale = character.transform.localScale;
Console.WriteLine($"scale: {scale.x} {scale.y} {scale.z}");
string line;
while ((line = Console.ReadLine()) != null)
{
    // Each frame adds a sixtieth of a second, so sixty lines move Time.time forward by 1.
    Time.time += 1.0f / 60;
    // A blank line parses to no keys, so every key counts as released, and an unknown key name
    // makes Enum.Parse throw.
    Input.SetKeys(line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
    character.SendMessage("Update");
    // The clip name is printed only while the source is playing; otherwise the limb shows
    // "silent".
    Console.WriteLine($"[{line}] {string.Join(", ", script.limbs.Select(limb => limb.animator.state + " " + (limb.audioSource.isPlaying ? limb.audioSource.clip.name : "silent")))}, music {music.volume}");
}

Character.Limb Limb(string defaultAnimation, params Character.Limb.AnimationKeyPress[] keys)
{
    GameObject limbObject = new GameObject();
    // The AudioSource is added to the limb object but is not assigned to the limb here.
    limbObject.AddComponent<AudioSource>();
    return new Character.Limb { animator = limbObject.AddComponent<Animator>(), defaultAnimation = defaultAnimation, animKeyPresses = keys };
}

// A null clip name gives a key with no AudioClip.
Character.Limb.AnimationKeyPress Key(KeyCode keyCode, string animation, string clip, float volume) => new Character.Limb.AnimationKeyPress
{
    keyCode = keyCode, animation = animation, audioClip = clip == null ? null : new AudioClip { name = clip }, audioVolume = volume, audioToControlVolume = music,
};
