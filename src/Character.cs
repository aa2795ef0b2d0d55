/*
 * Drives each limb's animator and sound from keyboard input every frame. Start caches an
 * AudioSource per limb. Update then scans that limb's key bindings to record press and release
 * times, picks the binding pressed most recently, and plays its animation while any bound key is
 * held. When no bound key is held, it plays the default animation and stops the sound.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    [System.Serializable]
    public class Limb
    {
        [System.Serializable]
        public class AnimationKeyPress
        {
            public string animation;
            public KeyCode keyCode;
            [Range(0.0f, 1.0f)]
            public float audioVolume = 1.0f;
            public AudioClip audioClip;
            public AudioSource audioToControlVolume;
            [HideInInspector]
            public float lastKeyDownTime = 0;
        }
        
        [SerializeField]
        public Animator animator;
        [SerializeField]
        public string defaultAnimation;
        [SerializeField]
        public AnimationKeyPress[] animKeyPresses;
        
        [SerializeField]
        [HideInInspector]
        public AudioSource audioSource;
    }
    
    [SerializeField]
    public Limb[] limbs;
    
    void Start()
    {
        foreach(Limb limb in limbs)
        {
            // Update uses this source with no null check, so each limb's animator object needs an
            // AudioSource.
            limb.audioSource = limb.animator.GetComponent<AudioSource>();
        }
    }
    
    void Update()
    {
        foreach (Limb limb in limbs)
        {
            bool keyPressed = false;
            // Stays 0 when no binding has a press time above zero, so the first binding is used
            // then.
            int lastKeyPressIndex = 0;
            float lastKeyPressTime = 0;

            for (int i = 0; i < limb.animKeyPresses.Length; ++i)
            {
                Limb.AnimationKeyPress key = limb.animKeyPresses[i];
                
                if (Input.GetKey(key.keyCode))
                {
                    keyPressed = true;
                }

                if (Input.GetKeyDown(key.keyCode))
                {
                    key.lastKeyDownTime = Time.time;
                }
                if (Input.GetKeyUp(key.keyCode))
                {
                    // Zero marks the binding as released, so the selection loop below skips it.
                    key.lastKeyDownTime = 0;
                    if (key.audioToControlVolume != null)
                    {
                        key.audioToControlVolume.volume = 1.0f;
                    }
                }
            }

            for (int i = 0; i < limb.animKeyPresses.Length; ++i)
            {
                Limb.AnimationKeyPress key = limb.animKeyPresses[i];
                // A strict comparison means the lower index wins on a tie in the same frame. For
                // example, A pressed at 2.0 and B at 3.5 selects B, and releasing B selects A
                // again.
                if (key.lastKeyDownTime > lastKeyPressTime)
                {
                    lastKeyPressIndex = i;
                    lastKeyPressTime = key.lastKeyDownTime;
                }
            }


            if (keyPressed) {
                Limb.AnimationKeyPress key = limb.animKeyPresses[lastKeyPressIndex];
                limb.animator.Play(key.animation);

                // The clip restarts only when it changes, so holding a key does not restart it
                // each frame. A binding with no clip leaves the current sound playing.
                if (limb.audioSource.clip != key.audioClip && key.audioClip != null)
                {
                    limb.audioSource.clip = key.audioClip;
                    if (key.audioToControlVolume != null)
                    {
                        key.audioToControlVolume.volume = key.audioVolume;
                    }
                    limb.audioSource.Play();
                }
            }
            else
            {
                limb.animator.Play(limb.defaultAnimation);
                limb.audioSource.Stop();
                // Clearing the clip makes the next press count as a change, so its sound starts.
                limb.audioSource.clip = null;
            }
        }
    }
}
