// Stand-in for 2D Toolkit's tk2dSpriteCollectionData, a sprite atlas: there are no atlases, so a
// definition is made for any sprite name asked for, and kept.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : Object
{
	private readonly Dictionary<string, tk2dSpriteDefinition> definitions = new Dictionary<string, tk2dSpriteDefinition>();

	public tk2dSpriteDefinition GetSpriteDefinition(string name)
	{
		tk2dSpriteDefinition definition;
		if (!definitions.TryGetValue(name, out definition))
			definitions[name] = definition = new tk2dSpriteDefinition();
		return definition;
	}
}
