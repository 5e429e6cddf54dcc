/*
 * Drives the player's car from input and handles its collisions. Update moves the three z pivots
 * relative to the car and reads input. FixedUpdate applies the hit slowdown and zero-health
 * destruction, then calls Move. Collision callbacks cut health, show sparks and play the crash
 * sound, and timed Invoke calls undo the hit state and sparks. Shared.Instance carries mode,
 * steering mode and the hit flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof (TransformCarController))]
public class CarUserControl : MonoBehaviour
{
    private TransformCarController car2;
    private float h;
    private float v;
    private TransformCarController car; // the car controller we want to use
    public Transform envStartPivot;
    public Transform carsSpawnPoint;
    public Transform envEndPivot;
    private Rigidbody coll;
    public GameObject gameEnd;
    private GameObject Wheel;

    private InGameNotifier inGameNotifier;

    public bool isHit = false;


    private AudioSource[] sound;
    private AudioSource crashSound;


    private int latecount;

    private void Awake()
    {
        // get the car controller
        car = GetComponent<TransformCarController>();
    }

    void Start()
    {
        sound = GetComponents<AudioSource>();
        // Requires at least two AudioSource components on this object; the second one is the crash
        // sound.
        crashSound = sound[1];
		
        inGameNotifier = GameObject.FindGameObjectWithTag("InGame").GetComponent<InGameNotifier>();
    }

    void Update()
    {
        // Pivots follow the car along z: start 5 behind, spawn 90 ahead, end 190 ahead.
        envStartPivot.position = new Vector3(0, 0, transform.position.z - 5f);
        carsSpawnPoint.position = new Vector3(0, 0, transform.position.z + 90);
        envEndPivot.position = new Vector3(0, 0, transform.position.z + 190);

        if (Shared.Instance.Steeringmode == 2)
        {
            h = CrossPlatformInput.GetAxis("Horizontal1");
            v =CrossPlatformInput.GetAxis("Vertical");
            // In steering mode 2 this overwrites the axis value just read, so steering comes from
            // the notifier.
            h = inGameNotifier.h;
        }
        else
        {
            h = CrossPlatformInput.GetAxis("Horizontal");
            v =CrossPlatformInput.GetAxis("Vertical");
        }
    }


    private void FixedUpdate()
    {
        if (isHit)
        {
            // Applies for one second after a car hit, until the invoked StopHitEffect clears
            // isHit.
            car.velo = car.MinSpeed;
        }
        if (car.health == 0)
        {
            // Zero health destroys the car only in mode 1, or in mode 2 outside challenge mode.
            if (Shared.Instance.mode == 1 || (Shared.Instance.mode == 2 && !Shared.Instance.isChallengeMode))
            {
                car.isDestroyed = true;
            }
        }

        car.Move(h, v);
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.collider.name.Contains("Car"))
        {
            isHit = true;
            Shared.Instance.isHit = true;
            Invoke("StopHitEffect", 1);
            // Deducts 20 and floors at zero: 30 becomes 10, 15 becomes 0.
            car.health = car.health > 20 ? car.health - 20 : 0;

            // Sparks show where the other car is: more than 0.1 ahead on z gives the center spark,
            // else more than 1 to the right on x gives the right spark, else the left.
            if (col.gameObject.transform.position.z - transform.position.z > 0.1f)
            {
                car.centerFrontSpark.SetActive(true);
                Invoke("StopCenterSpark", .5f);
            }

            else if (col.gameObject.transform.position.x - transform.position.x > 1f)
            {
                car.rightFrontSpark.SetActive(true);
                Invoke("StopRightSpark", .5f);
            }

            else
            {
                car.leftFrontSpark.SetActive(true);
                Invoke("StopLeftSpark", .5f);
            }
            StartCoroutine("Vibrate");
        }
        if (col.collider.name.Contains("Side"))
        {
            Shared.Instance.isHit = true;
            PlayerPrefs.SetInt("Collision", 1);
            // Side hits deduct 10 and set the Collision pref, but do not trigger the slowdown.
            car.health = car.health > 10 ? car.health - 10 : 0;
            StartCoroutine("Vibrate");
        }
    }

    public IEnumerator Vibrate()
    {
        crashSound.Play();
        yield return null;
    }

    private void OnCollisionExit(Collision col)
    {
        // Any contact ending clears the pref; the center spark is left to its timer.
        PlayerPrefs.SetInt("Collision", 0);
        if (col.collider.name.Contains("Car"))
        {
            StopRightSpark();
            StopLeftSpark();
        }
    }

    public void StopRightSpark()
    {
        car.rightFrontSpark.SetActive(false);
    }

    public void StopLeftSpark()
    {
        car.leftFrontSpark.SetActive(false);
    }

    public void StopCenterSpark()
    {
        car.centerFrontSpark.SetActive(false);
    }

    public void StopHitEffect()
    {
        isHit = false;
    }
}
