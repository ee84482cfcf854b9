/*
 * Drives the legacy Animation component of a swimming character from input every frame. Start
 * fixes wrap modes and layers. PowerballingTEMP raises Powerballing for 0.24 s after each Fire1
 * press, and the ZAxis sign sets FastSwim or SlowSwim. Without SprintAbility, a single block picks
 * swimming, idle2, powerball or jumping, with clip speed scaled by 2. Once CanSprint sets
 * SprintAbility, the flags choose the block instead: scale 2 with no flag, 0.7 for SlowSwim, 4 for
 * FastSwim, and a Powerballing block that forces powerball at speed 1.
 */
using System;
using UnityEngine;

[Serializable]
public class HexWaterAnimation : MonoBehaviour
{
    /// <summary>
    /// True from a Fire1 press until its PowerballingTEMP coroutine finishes 0.24 s later. In the
    /// sprint path it selects the block that clears the swim flags and replays powerball.
    /// </summary>
    public bool Powerballing;

    /// <summary>
    /// Set only by CanSprint and never cleared in this class, so once true every later Update takes
    /// the flag-driven sprint path.
    /// </summary>
    public bool SprintAbility;

    /// <summary>
    /// Recomputed at the top of every Update: true while ZAxis is above 0.001.
    /// </summary>
    public bool SlowSwim;

    /// <summary>
    /// Recomputed at the top of every Update: true while ZAxis is below -0.001, so it is never true
    /// together with SlowSwim.
    /// </summary>
    public bool FastSwim;

    public bool held;

    public bool Hit;

    public virtual void Start()
    {
        // Loop is the default for every clip. "gothit", "powerball" and "jumping" are then
        // switched to play a single time, so the swim and idle clips show again after them.
        animation.wrapMode = WrapMode.Loop;
        animation["gothit"].wrapMode = WrapMode.Once;
        animation["powerball"].wrapMode = WrapMode.Once;
        animation["jumping"].wrapMode = WrapMode.Once;
        // Play and CrossFade stop or fade only clips on the same layer. Placing powerball on layer
        // 1 and jumping on layer 2 keeps the per-frame Play of swimming or CrossFade to idle2 on
        // layer 0 from cutting them off, and the higher layer shows over the swim clip.
        animation["powerball"].layer = 1;
        animation["jumping"].layer = 2;
        // Stops any clip that started automatically, so nothing plays until Update picks one.
        animation.Stop();
    }

    /// <summary>
    /// Each call runs independently. With presses at 0 s and 0.2 s, the first coroutine clears the
    /// flag at 0.24 s and the second clears it again at 0.44 s, so the flag is false between those
    /// times.
    /// </summary>
    public virtual System.Collections.IEnumerator PowerballingTEMP()
    {
        Powerballing = true;
        yield return new WaitForSeconds(0.24f);
        Powerballing = false;
    }

    public virtual void CanSprint()
    {
        SprintAbility = true;
    }

    public virtual void DoHeld()
    {
        held = true;
    }

    public virtual void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            // StartCoroutine runs the coroutine up to its first yield at once, so Powerballing is
            // already true for the checks later in this same frame.
            StartCoroutine(PowerballingTEMP());
        }
        // At exactly -0.001 neither of the next two conditions holds, so FastSwim keeps its
        // previous value. The same applies to SlowSwim at exactly 0.001. Between those values both
        // flags are false.
        if (Input.GetAxis("ZAxis") < -0.001f)
        {
            FastSwim = true;
        }
        if (Input.GetAxis("ZAxis") > -0.001f)
        {
            FastSwim = false;
        }
        if (Input.GetAxis("ZAxis") > 0.001f)
        {
            SlowSwim = true;
        }
        if (Input.GetAxis("ZAxis") < 0.001f)
        {
            SlowSwim = false;
        }
        // Non-sprint path. Every clip speed is reset to 1, then set to 2 × (|h| + |v|) from the
        // raw axes if either axis is beyond ±0.01. The four ifs write the same value, so how many
        // of them match does not change the result. For example, h = 1 and v = 0.5 gives speed 3,
        // and h = v = 0 leaves 1.
        if (!SprintAbility)
        {
            foreach (AnimationState state in animation)
            {
                state.speed = 1;
            }
            if (Input.GetAxisRaw("Horizontal") > 0.01f)
            {
                foreach (AnimationState state in animation)
                {
                    state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 2 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 2;
                }
            }
            if (Input.GetAxisRaw("Horizontal") < -0.01f)
            {
                foreach (AnimationState state in animation)
                {
                    state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 2 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 2;
                }
            }
            if (Input.GetAxisRaw("Vertical") > 0.01f)
            {
                foreach (AnimationState state in animation)
                {
                    state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 2 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 2;
                }
            }
            if (Input.GetAxisRaw("Vertical") < -0.01f)
            {
                foreach (AnimationState state in animation)
                {
                    state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 2 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 2;
                }
            }
            // Clip choice uses the smoothed GetAxis, not the raw values above. Beyond ±0.2
            // swimming plays at the speed just set. Between ±0.02 and ±0.2 swimming is forced to
            // 0.5. Otherwise idle2 cross-fades in. The 0.5 override lasts only until the reset
            // loop runs on the next frame.
            if (Input.GetAxis("Horizontal") < -0.2f || Input.GetAxis("Vertical") < -0.2f || Input.GetAxis("Horizontal") > 0.2f || Input.GetAxis("Vertical") > 0.2f)
            {
                animation.Play("swimming");
            }
            else if (Input.GetAxis("Horizontal") < -0.02f || Input.GetAxis("Vertical") < -0.02f || Input.GetAxis("Horizontal") > 0.02f || Input.GetAxis("Vertical") > 0.02f)
            {
                animation["swimming"].speed = 0.5f;
                animation.Play("swimming");
            }
            else
            {
                animation.CrossFade("idle2");
            }
            // powerball on layer 1 plays over the layer 0 clip chosen above. jumping is
            // cross-faded on layer 2, so both can run alongside swimming.
            if (Input.GetButtonDown("Fire1"))
            {
                animation.Play("powerball");
            }
            if (Input.GetButtonDown("Jump"))
            {
                animation.CrossFade("jumping");
            }
        }
        // SlowSwim and FastSwim cannot both be true, so at most one of those blocks runs. If
        // Powerballing is also true, the slow or fast block runs first and the Powerballing block
        // below then overrides its speeds. The plain block runs only when no flag is set.
        if (SprintAbility == true)
        {
            if (!SlowSwim && !FastSwim && !Powerballing)
            {
                foreach (AnimationState state in animation)
                {
                    state.speed = 1;
                }
                // Same rule as the non-sprint path: 2 × (|h| + |v|). For example, h = 0.5 and v =
                // 0 gives speed 1.
                if (Input.GetAxisRaw("Horizontal") > 0.01f)
                {
                    foreach (AnimationState state in animation)
                    {
                        state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 2 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 2;
                    }
                }
                if (Input.GetAxisRaw("Horizontal") < -0.01f)
                {
                    foreach (AnimationState state in animation)
                    {
                        state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 2 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 2;
                    }
                }
                if (Input.GetAxisRaw("Vertical") > 0.01f)
                {
                    foreach (AnimationState state in animation)
                    {
                        state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 2 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 2;
                    }
                }
                if (Input.GetAxisRaw("Vertical") < -0.01f)
                {
                    foreach (AnimationState state in animation)
                    {
                        state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 2 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 2;
                    }
                }
                if (Input.GetAxis("Horizontal") < -0.2f || Input.GetAxis("Vertical") < -0.2f || Input.GetAxis("Horizontal") > 0.2f || Input.GetAxis("Vertical") > 0.2f)
                {
                    animation.Play("swimming");
                }
                else if (Input.GetAxis("Horizontal") < -0.02f || Input.GetAxis("Vertical") < -0.02f || Input.GetAxis("Horizontal") > 0.02f || Input.GetAxis("Vertical") > 0.02f)
                {
                    animation["swimming"].speed = 0.5f;
                    animation.Play("swimming");
                }
                else
                {
                    animation.CrossFade("idle2");
                }
                if (Input.GetButtonDown("Fire1"))
                {
                    animation.Play("powerball");
                }
                if (Input.GetButtonDown("Jump"))
                {
                    animation.CrossFade("jumping");
                }
            }
            if (SlowSwim)
            {
                foreach (AnimationState state in animation)
                {
                    state.speed = 1;
                }
                if (Input.GetAxisRaw("Horizontal") > 0.01f)
                {
                    foreach (AnimationState state in animation)
                    {
                        // Slow swim scales by 0.7, so h = 1 and v = 0 gives 0.7, and a full
                        // diagonal h = v = 1 gives 1.4.
                        state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 0.7f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 0.7f;
                    }
                }
                if (Input.GetAxisRaw("Horizontal") < -0.01f)
                {
                    foreach (AnimationState state in animation)
                    {
                        state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 0.7f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 0.7f;
                    }
                }
                if (Input.GetAxisRaw("Vertical") > 0.01f)
                {
                    foreach (AnimationState state in animation)
                    {
                        state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 0.7f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 0.7f;
                    }
                }
                if (Input.GetAxisRaw("Vertical") < -0.01f)
                {
                    foreach (AnimationState state in animation)
                    {
                        state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 0.7f + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 0.7f;
                    }
                }
                if (Input.GetAxis("Horizontal") < -0.2f || Input.GetAxis("Vertical") < -0.2f || Input.GetAxis("Horizontal") > 0.2f || Input.GetAxis("Vertical") > 0.2f)
                {
                    animation.Play("swimming");
                }
                else if (Input.GetAxis("Horizontal") < -0.02f || Input.GetAxis("Vertical") < -0.02f || Input.GetAxis("Horizontal") > 0.02f || Input.GetAxis("Vertical") > 0.02f)
                {
                    // The 0.5 half-speed override is fixed and does not follow the 0.7 scale, so a
                    // light stick push plays swimming at 0.5 in slow swim as well.
                    animation["swimming"].speed = 0.5f;
                    animation.Play("swimming");
                }
                else
                {
                    animation.CrossFade("idle2");
                }
                if (Input.GetButtonDown("Fire1"))
                {
                    animation.Play("powerball");
                }
                if (Input.GetButtonDown("Jump"))
                {
                    animation.CrossFade("jumping");
                }
            }
            if (FastSwim)
            {
                foreach (AnimationState state in animation)
                {
                    state.speed = 1;
                }
                if (Input.GetAxisRaw("Horizontal") > 0.01f)
                {
                    foreach (AnimationState state in animation)
                    {
                        // Fast swim scales by 4, so h = 1 and v = 0 gives 4, and h = v = 1 gives
                        // 8.
                        state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 4 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 4;
                    }
                }
                if (Input.GetAxisRaw("Horizontal") < -0.01f)
                {
                    foreach (AnimationState state in animation)
                    {
                        state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 4 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 4;
                    }
                }
                if (Input.GetAxisRaw("Vertical") > 0.01f)
                {
                    foreach (AnimationState state in animation)
                    {
                        state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 4 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 4;
                    }
                }
                if (Input.GetAxisRaw("Vertical") < -0.01f)
                {
                    foreach (AnimationState state in animation)
                    {
                        state.speed = Mathf.Abs(Input.GetAxisRaw("Horizontal")) * 4 + Mathf.Abs(Input.GetAxisRaw("Vertical")) * 4;
                    }
                }
                if (Input.GetAxis("Horizontal") < -0.2f || Input.GetAxis("Vertical") < -0.2f || Input.GetAxis("Horizontal") > 0.2f || Input.GetAxis("Vertical") > 0.2f)
                {
                    animation.Play("swimming");
                }
                else if (Input.GetAxis("Horizontal") < -0.02f || Input.GetAxis("Vertical") < -0.02f || Input.GetAxis("Horizontal") > 0.02f || Input.GetAxis("Vertical") > 0.02f)
                {
                    // The 0.5 override applies here too, so small stick input drops fast swim to
                    // half speed regardless of the scale of 4.
                    animation["swimming"].speed = 0.5f;
                    animation.Play("swimming");
                }
                else
                {
                    animation.CrossFade("idle2");
                }
                if (Input.GetButtonDown("Fire1"))
                {
                    animation.Play("powerball");
                }
                if (Input.GetButtonDown("Jump"))
                {
                    animation.CrossFade("jumping");
                }
            }
            if (Powerballing == true)
            {
                // While Powerballing holds, clip speed is fixed at 1 whatever the stick input is,
                // which overrides any slow or fast block that ran just before in this frame.
                foreach (AnimationState state in animation)
                {
                    state.speed = 1;
                }
                // These are cleared only for the rest of this frame. Update recomputes both from
                // ZAxis before it reads them next time.
                FastSwim = false;
                SlowSwim = false;
                // Called every frame for the 0.24 s the flag stays true, keeping powerball as the
                // active clip on layer 1.
                animation.Play("powerball");
                if (Input.GetButtonDown("Fire1"))
                {
                    animation.Play("powerball");
                }
            }
        }
    }
}
