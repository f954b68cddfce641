/*
 * Runs an endless strip of tiles for one layer: Init records each tile's width, SetCamera caches
 * the camera, and Prewarm chains random free tiles from the camera's left edge until the right
 * edge is covered. Move shifts every busy tile left, frees tiles that passed fully off the left
 * edge, and appends at most one free tile after the last. Init, SetCamera and Prewarm must run in
 * that order before Move.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class SimpleBackgroundLayer : MonoBehaviour
{
    #region Config
    [SerializeField]
    List<tk2dSprite> backgroundTiles;

    [SerializeField]
    float speedCoef;
    #endregion

    tk2dCamera camera;
    Transform cameraTR;

    List<SimpleBackgroundLayerData> backgroundLayersData = new List<SimpleBackgroundLayerData>();

    float cameraScreenExtentsSizeX;

    public void Init()
    {
        // Starts the data anew, so a second Init (the controller enabled again) adds no duplicates.
        backgroundLayersData.Clear();
        backgroundTiles.ForEach(oneTile => backgroundLayersData.Add(
            new SimpleBackgroundLayerData()
            {
                sprite = oneTile,
                transform = oneTile.transform,
                lenght = oneTile.GetUntrimmedBounds().size.x,
            }
        ));
    }

    public void SetCamera(tk2dCamera newCamera)
    {
        camera = newCamera;
        cameraTR = newCamera.transform;
        cameraScreenExtentsSizeX = camera.ScreenExtents.size.x;
    }

    SimpleBackgroundLayerData firstPart;
    SimpleBackgroundLayerData lastPart;

    public void Prewarm()
    {
        firstPart = lastPart = backgroundLayersData.FindAll(obj => obj.IsBussy == false).GetRandomItem();

        // A tile's x position is treated as its left edge, as the lenght additions show.
        firstPart.transform.position = new Vector3(cameraTR.position.x - cameraScreenExtentsSizeX / 2, firstPart.transform.position.y, firstPart.transform.position.z);
        firstPart.IsBussy = true;

        while(lastPart.transform.position.x < camera.transform.position.x + cameraScreenExtentsSizeX / 2)
        {
            var nextPart = backgroundLayersData.FindAll(obj => obj.IsBussy == false).GetRandomItem();

            // Every tile reuses the first tile's y and z, so all tiles line up on one row.
            nextPart.transform.position = new Vector3(
                lastPart.transform.position.x + lastPart.lenght, 
                firstPart.transform.position.y, 
                firstPart.transform.position.z
            );
            nextPart.IsBussy = true;

            lastPart = nextPart;
        }
    }

    public void Move(float distance)
    {
        // Example: distance 0.1 with speedCoef 0.5 moves this layer 0.05, half the controller's
        // speed.
        distance *= speedCoef;

        backgroundLayersData
            .FindAll(obj => obj.IsBussy == true)
            .ForEach(layerObj => 
            {
                layerObj.transform.localPosition -= new Vector3(distance, 0, 0);

                // A tile is freed only once its right end passes the camera's left edge, and it
                // stays where it is until reused.
                if(layerObj.transform.position.x + layerObj.lenght < cameraTR.position.x - camera.ScreenExtents.size.x / 2)
                {
                    layerObj.IsBussy = false;
                }
            });
        
        // At most one tile is added per call, placed flush against the last tile's right end.
        if(lastPart.transform.position.x < cameraTR.position.x + cameraScreenExtentsSizeX / 2)
        {
            var nextPart = backgroundLayersData.FindAll(obj => obj.IsBussy == false).GetRandomItem();
            
            nextPart.transform.position = new Vector3(
                lastPart.transform.position.x + lastPart.lenght, 
                firstPart.transform.position.y, 
                firstPart.transform.position.z
            );
            nextPart.IsBussy = true;

            lastPart = nextPart;
        }
    }

    public void Disable()
    {
        // Passes 0 and 0.2 to SetAlpha for every tile, busy or free.
        backgroundTiles.ForEach(obj => obj.SetAlpha(0f, 0.2f));
    }

    #region Editor methods
    /// <summary>
    /// Editor context-menu helper that fills the tile list from all child sprites, this object
    /// included.
    /// </summary>
    [ContextMenu("Add all sprites")]
    void AddAllSprites()
    {
        backgroundTiles = transform.GetComponentsInChildren<tk2dSprite>().ToList();
    }
    #endregion

}

/// <summary>
/// Per-tile runtime record; IsBussy marks a tile currently placed in the strip.
/// </summary>
public class SimpleBackgroundLayerData
{
    [System.NonSerialized]
    [HideInInspector]
    public tk2dSprite sprite;

    [System.NonSerialized]
    [HideInInspector]
    public Transform transform;

    [System.NonSerialized]
    [HideInInspector]
    public float lenght;

    [System.NonSerialized]
    [HideInInspector]
    public bool IsBussy;
}
