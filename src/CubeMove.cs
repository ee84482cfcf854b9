/*
 * Drives a cube through a repeating four-phase cycle of flags, move1 to move4. In each phase it
 * either translates the cube along the Right, Left, Up, Down or Halt vectors, or plays one of four
 * named animations. The Animate coroutines set one flag per phase and leave move4 set when they
 * finish. Update sees move4 and starts a Pre coroutine, which waits StoppedSeconds and then starts
 * the next cycle. Once a trigger tagged Ledge is entered, Stopped makes Update skip movement,
 * animation and restarts.
 */
using UnityEngine;
[System.Serializable]
public class CubeMove : MonoBehaviour
{
    /// <summary>
    /// Set by OnTriggerEnter on a Ledge hit, and nothing in this class clears it.
    /// </summary>
    public bool Stopped;
    public Collider TaggedAsLedge;
    public float speed;
    public bool move1;
    public bool move2;
    public bool move3;
    public bool move4;
    public bool HorizontalType;
    public bool VerticalType;
    public bool AnimationType;
    public float MoveSeconds;
    public float StoppedSeconds;
    public Vector3 Left;
    public Vector3 Right;
    public Vector3 Up;
    public Vector3 Down;
    public Vector3 Halt;
    public string Animation1;
    public string Animation2;
    public string Animation3;
    public string Animation4;
    /// <summary>
    /// Set while a PreAnimate, PreAnimate2 or AnimationPreAnimate waits, so the frames of one stopped
    /// phase start only one next pass.
    /// </summary>
    private bool Pending;

    public void OnTriggerEnter (Collider TaggedAsLedge)
    {
        if (TaggedAsLedge.gameObject.CompareTag("Ledge"))
        Stopped = true;	
    }

		/// <summary>
		/// Holds each flag for the length of the Animation component's default clip, and leaves
		/// move4 set at the end.
		/// </summary>
		public System.Collections.IEnumerator AnimationAnimate ()
		{
				move1 = true;
				move2 = false;
				move3 = false;
				move4 = false;
				yield return new WaitForSeconds(animation.clip.length);
				move1 = false;
				move2 = true;
				move3 = false;
				move4 = false;
				yield return new WaitForSeconds(animation.clip.length);
				move1 = false;
				move2 = false;
				move3 = true;
				move4 = false;
				yield return new WaitForSeconds(animation.clip.length);
				move1 = false;
				move2 = false;
				move3 = false;
				move4 = true;
				yield return new WaitForSeconds(animation.clip.length);
		}

		/// <summary>
		/// For example, MoveSeconds 3 and StoppedSeconds 1 give Right for 3 s, Halt for 1 s, Left
		/// for 3 s and Halt for 1 s; move4 stays true afterwards, and Update uses that to schedule
		/// the next cycle.
		/// </summary>
		public System.Collections.IEnumerator Animate ()
		{
				move1 = true;
				move2 = false;
				move3 = false;
				move4 = false;
				yield return new WaitForSeconds(MoveSeconds);
				move1 = false;
				move2 = true;
				move3 = false;
				move4 = false;
				yield return new WaitForSeconds(StoppedSeconds);
				move1 = false;
				move2 = false;
				move3 = true;
				move4 = false;
				yield return new WaitForSeconds(MoveSeconds);
				move1 = false;
				move2 = false;
				move3 = false;
				move4 = true;
				yield return new WaitForSeconds(StoppedSeconds);
		}

		/// <summary>
		/// Uses the same phase order and timings as Animate; PreAnimate2 starts it.
		/// </summary>
		public System.Collections.IEnumerator Animate2 ()
		{
				move1 = true;
				move2 = false;
				move3 = false;
				move4 = false;
				yield return new WaitForSeconds(MoveSeconds);
				move1 = false;
				move2 = true;
				move3 = false;
				move4 = false;
				yield return new WaitForSeconds(StoppedSeconds);
				move1 = false;
				move2 = false;
				move3 = true;
				move4 = false;
				yield return new WaitForSeconds(MoveSeconds);
				move1 = false;
				move2 = false;
				move3 = false;
				move4 = true;
				yield return new WaitForSeconds(StoppedSeconds);
		}

		/// <summary>
		/// Its StoppedSeconds wait starts together with Animate's final wait, so the next cycle
		/// begins as that phase ends; with the numbers above, the loop repeats every 8 s.
		/// </summary>
		public System.Collections.IEnumerator PreAnimate ()
		{
				if (Pending)
				yield break;
				Pending = true;
				yield return new WaitForSeconds(StoppedSeconds);
				// Cleared before starting Animate, whose first step runs at once and clears move4,
				// so the next frame schedules no second restart.
				Pending = false;
				StartCoroutine(Animate());
		}

		public System.Collections.IEnumerator PreAnimate2 ()
		{
				if (Pending)
				yield break;
				Pending = true;
				yield return new WaitForSeconds(StoppedSeconds);
				Pending = false;
				StartCoroutine(Animate2());
		}

		public System.Collections.IEnumerator AnimationPreAnimate ()
		{
				if (Pending)
				yield break;
				Pending = true;
				yield return new WaitForSeconds(StoppedSeconds);
				Pending = false;
				StartCoroutine(AnimationAnimate());
		}

		public void Update ()
		{
				if (!Stopped)
				{
						if (!AnimationType)
						{
								// The order of these checks decides which starter claims Pending
								// in a frame: PreAnimate here when HorizontalType is off,
								// otherwise PreAnimate2 below.
								if (!HorizontalType && move4==true)
								StartCoroutine(PreAnimate());
								
								
								// The Right/Left block and the Up/Down block both run in the same
								// frame, so the cube moves by the sum of both vectors in local
								// space.
								if (move1)
								transform.Translate(Right * speed * Time.deltaTime);
								if (move2)
								transform.Translate(Halt * speed * Time.deltaTime);
								if (move3)
								transform.Translate(Left * speed * Time.deltaTime);
								if (move4)
								transform.Translate(Halt * speed * Time.deltaTime);
								if (HorizontalType==true && move4==true)
								StartCoroutine(PreAnimate2());
								
								if (!VerticalType && move4==true)
								StartCoroutine(PreAnimate());
								
								if (move1)
								transform.Translate(Up * speed * Time.deltaTime);
								if (move2)
								transform.Translate(Halt * speed * Time.deltaTime);
								if (move3)
								transform.Translate(Down * speed * Time.deltaTime);
								if (move4)
								transform.Translate(Halt * speed * Time.deltaTime);					
								if (VerticalType==true && move4==true)
								StartCoroutine(PreAnimate2());
						}
						if (!AnimationType && move4==true)
						StartCoroutine(PreAnimate());
						
						// These Play calls sit outside the AnimationType check, so they run in
						// both modes with the name for the current flag.
						if (move1){
				animation.Play(Animation1);
						}
						if (move2){
				animation.Play(Animation2);
						}
						if (move3){
				animation.Play(Animation3);
						}
						if (move4){
				animation.Play(Animation4);
						}
						if (AnimationType==true && move4==true)
						StartCoroutine(AnimationPreAnimate());
						
				}
				
				// Multiplying by 0 leaves the transform where it is, whichever flag is set.
				if (Stopped==true)
				{
		if (move1)
		transform.Translate(Up * 0 * Time.deltaTime);
		if (move2)
		transform.Translate(Halt * 0 * Time.deltaTime);
		if (move3)
		transform.Translate(Down * 0 * Time.deltaTime);
		if (move4)
		transform.Translate(Halt * 0 * Time.deltaTime);	
				}
		}
}
