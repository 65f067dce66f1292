using System.Collections.Generic;
using UnityEngine;
using FathomSchema;

/// <summary>
/// It has no Update of its own, so its owner must call TrimTiles and ClearAllTiles.
/// </summary>
public class SplineSpawner : MonoBehaviour
{
    public List<SplineGroup> SplineTiles;
    /// <summary>
    /// Splines created by this spawner.
    /// </summary>
    private List<Spline> InstantiatedSplines = new List<Spline>();
    private List<Transform> splineTemplatesInOrder = new List<Transform>();
    private List<Transform> attachPointsInOrder = new List<Transform>();
    private SplineGroup lastSplineGroup;
	public bool instantiatingSpline = false;
    int maxSplineTileCount;
    GameObject splineContainer;
    private TileDestroyer tileDestroyer;
	
	public void Init(int _maxSplineTileCount, TileDestroyer _tileDestroyer)
	{}
	
	public void TrimTiles()
	{}
	
	public void ClearAllTiles(bool overTime)
	{}
}
