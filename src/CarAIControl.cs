/*
 * Keeps an AI car at full throttle and straight steering, and moves it along z so it stays between
 * two pivots that CarUserControl repositions around the player every frame.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[RequireComponent(typeof (TransformCarControllerAI))]
public class CarAIControl : MonoBehaviour
{
    public Transform EnvStartPivot;
    public Transform EnvEndPivot;
    public Quaternion rightRotation;
    private TransformCarControllerAI car; // the car controller we want to use
    public GameObject gameEnd;

    private void Awake()
    {
        car = GetComponent<TransformCarControllerAI>();
        rightRotation = transform.rotation;
    }


    private void Start()
    {
    }


    private void Update()
    {
        // A car that falls behind the start pivot jumps 150 ahead and is straightened. With the
        // player at z 100 the pivots sit at 95 and 290, so a car at 94 reappears at 244.
        if (transform.position.z < EnvStartPivot.position.z)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y,
                transform.position.z + 150f);
            transform.rotation = rightRotation;
        }
        if (transform.position.z > EnvEndPivot.position.z)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y,
                transform.position.z - 130f);
            transform.rotation = rightRotation;
        }
    }

    private void FixedUpdate()
    {
        car.Move(0, 1f);
    }
}
