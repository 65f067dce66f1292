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
		// A material from a bundle gets the game's own shader of the same name, found once.
		if (mat == null || mat.shader == null)
			return;
		Shader shader;
		if (!shadersByName.TryGetValue(mat.shader.name, out shader))
		{
			shader = Shader.Find(mat.shader.name);
			shadersByName[mat.shader.name] = shader;
		}
		mat.shader = shader;
		CreateMatObj(mat);
	}
	
	static void CreateMatObj(Material mat)
	{
		// An object a material, under one container kept through scene loads, holds it loaded.
		if (matObjects == null)
		{
			matObjects = new GameObject("MaterialObjects");
			Object.DontDestroyOnLoad(matObjects);
		}
		GameObject holder = new GameObject(mat.name);
		holder.transform.parent = matObjects.transform;
	}
	
};
