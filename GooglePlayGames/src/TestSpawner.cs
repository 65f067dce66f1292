/*
 * Pressing H asks Data to load the object named PowerUp. Once it loads, a copy is placed at the
 * hovercraft's position and rotation.
 */
using UnityEngine;

public class TestSpawner : BaseMonoBehaviour {
    #region Methods
    public TestSpawner(){}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.H) == true)
        {
            Data.Load("PowerUp", Loaded);
        }
    }

    private void Loaded(Object o)
    {
        Instantiate(o as GameObject, HovercraftController.Instance.transform.position, HovercraftController.Instance.transform.rotation);
    }
    
    #endregion
}
