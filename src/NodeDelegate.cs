/*
 * Delegate types for callbacks that take a graph node, a graph, a path, an AstarPath scan, a scan
 * Progress, or no argument.
 */
using System;
using Pathfinding;

public delegate void NodeDelegate(GraphNode node);

public delegate void OnGraphDelegate(NavGraph graph);

public delegate void OnPathDelegate(Path p);

public delegate void OnScanDelegate(AstarPath script);

public delegate void OnScanStatus(Progress progress);

public delegate void OnVoidDelegate();
