/*
 * Delegate that takes a Pathfinding Path and the current position and returns an array of Vector3
 * points.
 */
using UnityEngine;

public delegate Vector3[] GetNextTargetDelegate(Pathfinding.Path p, Vector3 currentPosition);
