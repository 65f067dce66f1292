/*
 * Tears down a tile's object tree over several frames. Init makes a holder object that survives
 * scene loads. ColliderDestroyerVar runs as a coroutine over the tile's descendants, renaming them
 * and removing renderers. It destroys leaves directly or by walking down from a child and pauses
 * after a set number of steps. It ends by clearing the art spawner's unloading flag and destroying
 * the tile.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TileDestroyer : ScriptableObject {
    private GameObject unloadContainer = null;

    public TileDestroyer()
    {
    }

    public void Init()
    {
        unloadContainer = new GameObject("TileDestroyer");
        GameObject.DontDestroyOnLoad(unloadContainer);
    }

    /// <summary>
    /// This only processes direct children of parentObj. A visited transform that is not a direct
    /// child is skipped, since its parent's teardown removes it. Every path that finishes the list
    /// clears artSpawner.unloading and destroys parentObj.
    /// </summary>
    public IEnumerator ColliderDestroyerVar(GameObject parentObj)
    {
        // Needs an ArtSpawner on the ZoneSpawner instance; it is used only when the work finishes.
        ArtSpawner artSpawner = ZoneSpawner.Instance.GetComponent<ArtSpawner>();
        List<Transform> transList = new List<Transform>();
        // Inactive objects are included. The array starts with parentObj itself, which the removal
        // below relies on.
        Transform[] transformsBelowParent = parentObj.GetComponentsInChildren<Transform>(true);
        int transLen = transformsBelowParent.Length;
        for (int i = 0; i < transLen; i++)
        {
            Transform trans = transformsBelowParent[i];
            transList.Add(trans);
        }
        transList.RemoveAt(0); // Remove parent
        transformsBelowParent = null;
        // The length is read once. j also moves inside the loop body, and those moves add to the
        // for loop's own step.
        int transListLen = transList.Count;
        for (int j = 0; j < transListLen; j++)
        {
            Transform trans = transList[j];
            // The counter is per entry and goes back to 1 after each pause, so one entry pauses
            // every 1499 steps.
            int counter = 1;
            while (trans != null)
            {
                if (trans.parent != parentObj.transform)
                {
                    break;
                }
                if (counter == 1500)
                {
                    yield return null;
                    counter = 1;
                    // If the transform was destroyed during the pause, the coroutine stops here.
                    if (trans == null)
                        yield break;
                }
                // Including the instance ID gives each visited object a distinct name.
                trans.name = "UnloadedObject_"+ trans.GetInstanceID().ToString();
                counter++;
                Renderer rend = trans.GetComponent(typeof(Renderer)) as Renderer;
                if (rend != null)
                {
                    // DestroyObject defers removal to the end of the frame, so the renderer is
                    // still present for the rest of this step.
                    UnityEngine.Object.DestroyObject(rend);
                    if (trans.childCount == 0)
                    {
                        if (trans.name.StartsWith("UnloadedObject_"))
                        {
                            // A childless entry that had a renderer counts as done. j moves on,
                            // and past the last entry the flag is cleared and the tile destroyed.
                            j++;
                            if (j >= transListLen)
                            {
                                if (artSpawner.unloading == true)
                                {
                                    artSpawner.unloading = false;
                                }
                                UnityEngine.Object.DestroyObject(parentObj);
                                yield break;
                            }
                            trans = transList[j];
                            continue;
                        }
                        else
                        {
                            UnityEngine.Object.DestroyObject(trans.gameObject);
                        }
                    }

                }
                // A transform left with no children has nothing more to tear down here.
                if (trans.childCount == 0)
                {
                    break;
                }
                // Children are taken from index 0 until none remain. DestroyImmediate removes each
                // one at once, so the next GetChild(0) finds the next child.
                while (trans.childCount > 0)
                {
                    Transform firstChild = trans.GetChild(0);
                    if (firstChild.childCount == 0)
                    {
                        Renderer rendInit = firstChild.GetComponent(typeof(Renderer)) as Renderer;
                        if (rendInit != null)
                        {
                            rendInit.enabled = false;
                        }
                        UnityEngine.Object.DestroyImmediate(firstChild.gameObject);
                        if (trans.childCount == 0)
                        {
                            // When the last child goes, j is advanced here as well as by the for
                            // loop.
                            j++;
                        }
                    }
                    else
                    {
                        // trans moves to that child. On each of up to 10 passes, if trans has no
                        // children it is destroyed, and the next list entry is taken.
                        trans = firstChild;
                        for (int k = 0; k < 10; k++)
                        {
                            if (trans.childCount == 0)
                            {
                                Renderer rendTop = trans.GetComponent(typeof(Renderer)) as Renderer;
                                if (rendTop != null)
                                {
                                    rendTop.enabled = false;
                                    UnityEngine.Object.DestroyObject(rendTop);

                                }
                                UnityEngine.Object.DestroyObject(trans.gameObject);
                                j++;
                                // Past the last entry, with j at least 100 or the parent holding
                                // 50 or more children, the parent renderer is hidden and the
                                // children are detached. Destroy is deferred to the end of the
                                // frame, so the detach still applies. Detached children are
                                // destroyed separately.
                                if (j >= transListLen)
                                {
                                    if (artSpawner.unloading == true)
                                    {
                                        artSpawner.unloading = false;
                                    }
                                    // With 80 entries passed and 20 children left, the tile is
                                    // simply destroyed. With 120 entries, or 60 children, the
                                    // longer path runs.
                                    if (j <= 100 && parentObj.transform.GetChildCount() < 50){
                                        UnityEngine.Object.DestroyObject(parentObj);
                                    }
                                    else if(j >= 100 || parentObj.transform.GetChildCount() >= 50)
                                    {
                                        Renderer rendParent = parentObj.GetComponent(typeof(Renderer)) as Renderer;
                                        if (rendParent != null)
                                        {
                                            rendParent.enabled = false;
                                        }
                                        UnityEngine.Object.DestroyObject(parentObj);
                                        foreach (Transform child in parentObj.transform)
                                        {
                                            UnityEngine.Object.DestroyObject(child.gameObject);
                                        }
                                        parentObj.transform.DetachChildren();
                                    }
                                    else
                                    {
                                        UnityEngine.Object.DestroyObject(parentObj);
                                    }
                                    yield break;
                                }
                                trans = transList[j];
                            }
                        }
                    }
                }
            }
        }
        // Reached when the for loop runs out of entries without leaving early.
        if (artSpawner.unloading == true)
        {
            artSpawner.unloading = false;
        }
        UnityEngine.Object.DestroyObject(parentObj);
        yield break;
    }
}
