/*
 * Scene-loading singleton that persists across loads; it is also named SceneLoader globally.
 */
global using SceneLoader = SceneManager;
using FathomSchema;
using UnityEngine;

public class SceneManager : SingletonManager<SceneManager>
{
    protected override void Awake()
	{
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}

	public void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
}
