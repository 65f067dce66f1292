using UnityEngine;
using System.Collections.Generic;
using com.fathomvp.resources;

public class MaterialLoad
{
	
	/// <summary>
	/// Static cache shared by every material processed.
	/// </summary>
	static Dictionary<string, Shader> shadersByName = new Dictionary<string, Shader>();

	static GameObject matObjects = null;
	
	public MaterialLoad() {}
	
	public static void ProcessLoadedMaterial(Material mat)
	{
	}
	
	static void CreateMatObj(Material mat)
	{
	}
	
};
