/*
 * Rotates an object through four two-second spin phases, spin1 to spin4, each about its own local
 * axis at speed degrees per second. Animate runs the phases in the order 1, 2, 3, 4 and Animate2
 * in the order 3, 1, 2, 4; both leave spin4 set when they finish. Update sees spin4 and starts
 * PreAnimate or PreAnimate2, chosen by SecondType, which waits 2 s under the Pending guard and
 * then starts the next cycle. The loop therefore runs only once spin4 has been set.
 */
using UnityEngine;
[System.Serializable]
public class CubeSpin : MonoBehaviour
{
    public float speed;
    public bool spin1;
    public bool spin2;
    public bool spin3;
    public bool spin4;
    public bool SecondType;
    /// <summary>
    /// Set while PreAnimate or PreAnimate2 waits, so the frames of one spin4 phase start only one
    /// next cycle.
    /// </summary>
    private bool Pending;

		public System.Collections.IEnumerator Animate ()
		{
				spin1 = true;
				spin2 = false;
				spin3 = false;
				spin4 = false;
				yield return new WaitForSeconds(2);
				spin1 = false;
				spin2 = true;
				spin3 = false;
				spin4 = false;
				yield return new WaitForSeconds(2);
				spin1 = false;
				spin2 = false;
				spin3 = true;
				spin4 = false;
				yield return new WaitForSeconds(2);
				spin1 = false;
				spin2 = false;
				spin3 = false;
				spin4 = true;
				yield return new WaitForSeconds(2);
		}

		public System.Collections.IEnumerator Animate2 ()
		{
				spin1 = false;
				spin2 = false;
				spin3 = true;
				spin4 = false;
				yield return new WaitForSeconds(2);
				spin1 = true;
				spin2 = false;
				spin3 = false;
				spin4 = false;
				yield return new WaitForSeconds(2);
				spin1 = false;
				spin2 = true;
				spin3 = false;
				spin4 = false;
				yield return new WaitForSeconds(2);
				spin1 = false;
				spin2 = false;
				spin3 = false;
				spin4 = true;
				yield return new WaitForSeconds(2);
		}

		/// <summary>
		/// Its 2 s wait starts together with Animate's last one, so the phases chain into an 8 s
		/// cycle of four 2 s steps.
		/// </summary>
		public System.Collections.IEnumerator PreAnimate ()
		{
				if (Pending)
				yield break;
				Pending = true;
				yield return new WaitForSeconds(2);
				Pending = false;
				StartCoroutine(Animate());
		}

		public System.Collections.IEnumerator PreAnimate2 ()
		{
				if (Pending)
				yield break;
				Pending = true;
				yield return new WaitForSeconds(2);
				Pending = false;
				StartCoroutine(Animate2());
		}

		public void Update ()
		{
				if (!SecondType && spin4==true)
				StartCoroutine(PreAnimate());
				
				if (spin1)
				transform.Rotate(Vector3.up * speed * Time.deltaTime);
				if (spin2)
				transform.Rotate(Vector3.left * speed * Time.deltaTime);
				// Turns the opposite way to spin1: with speed 90, spin1 turns +90 degrees per
				// second about local y and spin3 turns −90.
				if (spin3)
				transform.Rotate(Vector3.up * -speed * Time.deltaTime);
				if (spin4)
				transform.Rotate(Vector3.right * speed * Time.deltaTime);
				if (SecondType==true && spin4==true)
				StartCoroutine(PreAnimate2());
		}
}
