/*
 * Keeps at most one of a subclass-supplied set of objects active. Awake caches the array from
 * GetGameObjects, then selects the initial index. SetSelected deactivates every other entry, so an
 * index out of range leaves all of them inactive.
 */
using UnityEngine;

public abstract class AbstractGameObjectSelector : F_SpriteRefCounter
{
    private GameObject[] gameObjects;

    protected abstract GameObject[] GetGameObjects();

    protected abstract int GetInitiallySelectedGameObjectIndex();

    protected override void Awake()
    {
        base.Awake();

        gameObjects = GetGameObjects();

        SetSelected(GetInitiallySelectedGameObjectIndex());
    }

    protected void SetSelected(int index)
    {
        for (int i = 0; i < gameObjects.Length; i++)
        {
            if (index == i)
            {
                gameObjects[i].SetActive(true);
            }
            else
            {
                gameObjects[i].SetActive(false);
            }
        }
    }
}
