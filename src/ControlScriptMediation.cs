/*
 * Each frame, enables either ThirdPersonControllerEDIT or ThirdPersonController on this
 * GameObject, never both. The EDIT controller is chosen while Fire2 is held or ZAxis is beyond
 * ±0.01. Otherwise NormalControl picks the plain one. Both components are fetched by type on every
 * call.
 */
using System;
using UnityEngine;

[Serializable]
public class ControlScriptMediation : MonoBehaviour
{
    public virtual void Update()
    {
        ThirdPersonControllerEDIT EDIT = GetComponent(typeof(ThirdPersonControllerEDIT)) as ThirdPersonControllerEDIT;
        ThirdPersonController Non_EDIT = GetComponent(typeof(ThirdPersonController)) as ThirdPersonController;
        // The three branches set the same state, so any one trigger is enough. A ZAxis value of
        // 0.005 with Fire2 up falls through to NormalControl.
        if (Input.GetButton("Fire2"))
        {
                EDIT.enabled = true;
                Non_EDIT.enabled = false;
        }
        else if (Input.GetAxis("ZAxis") > 0.01f)
        {
                EDIT.enabled = true;
                Non_EDIT.enabled = false;
        }
        else if (Input.GetAxis("ZAxis") < -0.01f)
        {
                EDIT.enabled = true;
                Non_EDIT.enabled = false;
        }
        else
        {
            NormalControl();
        }
    }

    public virtual void NormalControl()
    {
        ThirdPersonControllerEDIT EDIT = GetComponent(typeof(ThirdPersonControllerEDIT)) as ThirdPersonControllerEDIT;
        ThirdPersonController Non_EDIT = GetComponent(typeof(ThirdPersonController)) as ThirdPersonController;
        EDIT.enabled = false;
        Non_EDIT.enabled = true;
    }
}
