/*
 * Spins the wheel by an angle stored in PlayerPrefs, using WheelScript on mainCamera to decide
 * whether a spin may start, to mark it as spinning, and to report its end. A coroutine advances
 * the angle each frame, first speeding up and then braking near the target. Each time the wheel
 * crosses into a new 45-degree segment, it plays a tick sound and restarts a short swing of the
 * pointer.
 */
using System.Collections;
using UnityEngine;

public class SpinThingyScript : MonoBehaviour
{
    public GameObject mainCamera;
    public GameObject wheelPointer;
    private bool rotating;
    private Vector3 axis;
    
    private float speed;
    private float speedStart;

    private int currentSpaceIndex;
    private int previousSpaceIndex;
    private bool wobbleActive;

    public void startRotation()
    {
        // The rotating flag blocks a second RotateBy coroutine while one is still running.
        if (!rotating && mainCamera.GetComponent<WheelScript>().canSpin)
        {
            mainCamera.GetComponent<WheelScript>().SetSpinningState();

            // GetInt returns 0 when the key is missing, so the loop in RotateBy does not run and
            // OnSpinEnd is called right away.
            float randomAmount = PlayerPrefs.GetInt("wheelRotation");
            speed = 600;
            speedStart = 150;
            StartCoroutine(RotateBy(randomAmount));
        }
    }

    IEnumerator RotateBy(float angle) {

        speed = 600;
        speedStart = 150;
        // Negating the angle makes a positive stored value turn the wheel clockwise about the
        // forward axis.
        angle *= -1;

        axis = Vector3.forward;
        rotating = true;

        Quaternion start = transform.rotation;
        float curAngle = 0;
        
        while (Mathf.Abs(curAngle - angle) > 0.0001f)
        {
            // With a stored value of 1000, the target is -1000 and this threshold is -550, so the
            // wheel accelerates until it is within 450 degrees of the target and then decelerates.
            if(curAngle < angle + 450)
            {
                speed -= Time.deltaTime * 500; // deccelerate by 500 degrees / second
                if(speed < 200)
                {
                    //start branking
                    speed = Mathf.Round(Mathf.Abs(curAngle - angle) * 1.5f);
                    // Below 200 degrees per second, speed follows 1.5 times the remaining angle,
                    // so 100 degrees left gives 150; 20 left would give 30, which is raised to the
                    // 40 floor.
                    if(speed < 40)
                    {
                        speed = 40;
                    }
                }
            }
            else
            {
                speedStart += Time.deltaTime * 400; // accelerate by 400 degrees / second
                speed = speedStart;
                if (speed < 150)
                {
                    speed = 150;
                }
                if (speed > 600)
                {
                    speed = 600;
                }
            }

            // MoveTowards never passes the target, so the loop ends on reaching it rather than
            // overshooting.
            curAngle = Mathf.MoveTowards(curAngle, angle, Time.deltaTime * speed);

            transform.rotation = Quaternion.AngleAxis(curAngle, axis) * start;

            // FloorToInt rounds negative angles down, so -10 gives segment -1 and -50 gives -2;
            // the first frame of a spin from 0 already counts as a crossing.
            currentSpaceIndex = Mathf.FloorToInt(curAngle/ 45);
            if (previousSpaceIndex != currentSpaceIndex  )
            {
                //yeah a new field was passed
                GameObject.FindGameObjectWithTag("music").GetComponent<BackgroundMusicService>().playSoundWheelTick();
                // Clearing the flag lets the new wobble coroutine pass its guard and restart the
                // swing from zero.
                wobbleActive = false;
                wheelPointer.transform.eulerAngles = new Vector3(0f, 0f, 0f);
                StartCoroutine(wobbleWheelPointer());
                previousSpaceIndex = currentSpaceIndex;
            }

            yield return null;
        }
        transform.rotation = Quaternion.AngleAxis(angle, axis) * start;

        rotating = false;
        mainCamera.GetComponent<WheelScript>().OnSpinEnd();
    }

    IEnumerator wobbleWheelPointer()
    {
        if(!wobbleActive)
        { 
        wobbleActive = true; 
        while (wheelPointer.transform.rotation.eulerAngles.z < 15 && wobbleActive == true)
        {
            wheelPointer.transform.eulerAngles = new Vector3(0, 0, wheelPointer.transform.rotation.eulerAngles.z + 500* Time.deltaTime);
            yield return null;
        }
        // Euler z is reported in the 0 to 360 range, so stepping below zero shows as a value near
        // 360 and ends this loop before the snap back to 0.
        while (wheelPointer.transform.rotation.eulerAngles.z > 0 && wheelPointer.transform.rotation.eulerAngles.z < 40)
        {
            wheelPointer.transform.eulerAngles = new Vector3(0, 0, wheelPointer.transform.rotation.eulerAngles.z - 500 * Time.deltaTime);
            yield return null;
        }
    wheelPointer.transform.eulerAngles = new Vector3(0f, 0f, 0f);
        }
    }
}
