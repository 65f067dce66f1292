/*
 * Keeps an oldest-first list of spline tile groups under a limit and tears groups down. Init must
 * run first: it sets the limit and the TileDestroyer and resets the lists. TrimTiles drops the
 * oldest groups, keeping the template and attach-point lists in step. ClearAllTiles drops every
 * group, at once or over frames.
 */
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
	
	/// <summary>
	/// SplineTiles gets a new list while the other lists are cleared in place.
	/// </summary>
	public void Init(int _maxSplineTileCount, TileDestroyer _tileDestroyer)
	{
        maxSplineTileCount = _maxSplineTileCount;
        tileDestroyer = _tileDestroyer;
        SplineTiles = new List<SplineGroup>();
        InstantiatedSplines.Clear();
        splineTemplatesInOrder.Clear();
        attachPointsInOrder.Clear();
        lastSplineGroup = null;
        splineContainer = new GameObject("SplineContainer");
	}
	
	public void TrimTiles()
	{
        // The oldest spline tiles go first, torn down over frames, until maxSplineTileCount are left.
        while (SplineTiles.Count > maxSplineTileCount)
        {
            // Index 0 is the oldest, so with a limit of 3 and 5 groups, the two added first are
            // removed.
            SplineGroup oldest = SplineTiles[0];
            SplineTiles.RemoveAt(0);
            // These lists run parallel to SplineTiles; the checks skip them when they are already
            // empty.
            if (splineTemplatesInOrder.Count > 0)
                splineTemplatesInOrder.RemoveAt(0);
            if (attachPointsInOrder.Count > 0)
                attachPointsInOrder.RemoveAt(0);
            // lastSplineGroup never keeps pointing at a group being torn down.
            if (oldest == lastSplineGroup)
                lastSplineGroup = null;
            foreach (Spline spline in oldest.splines)
                InstantiatedSplines.Remove(spline);
            // The group leaves the list at once, but its object may last a few frames while the
            // coroutine destroys it.
            StartCoroutine(tileDestroyer.ColliderDestroyerVar(oldest.gameObject));
        }
	}
	
	public void ClearAllTiles(bool overTime)
	{
        foreach (SplineGroup group in SplineTiles)
        {
            if (overTime)
                StartCoroutine(tileDestroyer.ColliderDestroyerVar(group.gameObject));
            else
                DestroyImmediate(group.gameObject);
        }
        SplineTiles.Clear();
        InstantiatedSplines.Clear();
        splineTemplatesInOrder.Clear();
        attachPointsInOrder.Clear();
        lastSplineGroup = null;
        // The flag is cleared too, along with every list.
        instantiatingSpline = false;
	}
}
