/*
 * Holds a train path's editor-assigned parts and its log, and exposes the log to
 * TrainGameController.
 */
using System.Collections.Generic;
using Games.Train;
using UnityEngine;

public class TrainPath : MonoBehaviour
{
    [SerializeField] private List<TrainPathPart> _pathParts;
    [SerializeField] private RailRoadLog _log;

    public RailRoadLog Log()
    {
        return _log;
    }
}
