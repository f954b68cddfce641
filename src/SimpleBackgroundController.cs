/*
 * Drives a set of scrolling background layers: OnEnable prepares each layer with the shared
 * camera, and every fixed step the speed moves toward the target set by SetSpeed, rising at
 * speedIncreaseCoef and falling at speedDecreaseCoef units per second, then each layer moves by
 * speed times the step time.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class SimpleBackgroundController : MonoBehaviour 
{
    [SerializeField]
    List<SimpleBackgroundLayer> backgroundConfig;

    [SerializeField]
    tk2dCamera backgroundCamera;

    float speed;
    public float RealSpeed { get { return speed; } }


    [SerializeField]
    float newSpeedTMP;
    public void SetSpeed(float newSpeed)
    {
        newSpeedTMP = newSpeed;
    }


    [SerializeField]
    float speedIncreaseCoef = 5;
    [SerializeField]
    float speedDecreaseCoef = 10;

    public void DisableFrontLayer()
    {
        // The last layer in the list is treated as the front one.
        backgroundConfig.Last().Disable();
    }

    void OnEnable()
    {
        backgroundConfig.ForEach(layer => 
        {
            layer.Init();
            layer.SetCamera(backgroundCamera);
            layer.Prewarm();
        });
    }

    void FixedUpdate()
    {
        if(newSpeedTMP > speed)
            speed = Mathf.MoveTowards(speed, newSpeedTMP, speedIncreaseCoef * Time.deltaTime);
        else
            speed = Mathf.MoveTowards(speed, newSpeedTMP, speedDecreaseCoef * Time.deltaTime);

        backgroundConfig.ForEach(backLayer => backLayer.Move(speed * Time.deltaTime));
    }
}
