using System.Collections.Generic;
using FathomSchema;
using UnityEngine;

public class RaceDialogTrigger : BaseMonoBehaviour 
{
	/// <summary>
	/// Keys and values are paired by index, so both lists must stay the same length.
	/// </summary>
	public List<string> dialogKeys = new List<string>();
	public List<string> dialogValues = new List<string>();
	public string defaultDialog = "";

	void OnTriggerEnter(Collider other)
	{}
}
