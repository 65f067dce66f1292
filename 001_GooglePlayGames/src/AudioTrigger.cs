using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity allows only one AudioTrigger on each GameObject.
/// </summary>
[DisallowMultipleComponent]
public class AudioTrigger : MonoBehaviour
{
	[SerializeField]
	public List<string> musicKeys;
	public List<DashConstants.BackgroundMusic> musicValues;
	
	public float crossfadeTime;
	public bool useCurve;
	public AnimationCurve outCurve;
	public AnimationCurve inCurve;
	
	
	private void OnTriggerEnter(Collider other)
	{
	}
	
	public void SetMusicByKey(string key, DashConstants.BackgroundMusic value)
	{
	}
}
