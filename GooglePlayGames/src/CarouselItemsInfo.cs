using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The items the menus' carousels show, read from the carousel_items text asset: store bundles,
/// worlds with their packs of levels, the playtest levels, and characters. Items are found by
/// name: a level or character by its id, a world by its worldId.
/// </summary>
public class CarouselItemsInfo : ILoadable
{
	public const string CAROUSEL_INFO_REFRESH = "carouselInfoRefresh";

	private const string CAROUSEL_ITEMS_ASSETNAME = "carousel_items";

	private static CarouselItemsInfo instance;

	public BundleInfo[] bundleInfos;
	public WorldInfo[] worldInfos;
	public LevelInfo[] levelInfos;
	public CharacterInfo[] characterInfos;
	public string playtestWorldId;
	public List<string> playtestLevelIds;

	private readonly Dictionary<string, object> itemsByName = new Dictionary<string, object>();
	private LoadResponse loadResponse;

	public static CarouselItemsInfo Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// Reads the asset and answers GameManager.
	/// </summary>
	public void Start()
	{
		instance = this;
		loadResponse = new LoadResponse();
		JsonData data = JsonMapper.ToObject(Resources.Load<TextAsset>(CAROUSEL_ITEMS_ASSETNAME).text);
		bundleInfos = JsonMapper.ToObject<BundleInfo[]>(data["bundles"].ToJson());
		worldInfos = JsonMapper.ToObject<WorldInfo[]>(data["worlds"].ToJson());
		levelInfos = JsonMapper.ToObject<LevelInfo[]>(data["levels"].ToJson());
		characterInfos = JsonMapper.ToObject<CharacterInfo[]>(data["characters"].ToJson());
		playtestWorldId = (string)data["playtestWorldId"];
		playtestLevelIds = JsonMapper.ToObject<List<string>>(data["playtestLevelIds"].ToJson());

		foreach (WorldInfo world in worldInfos)
		{
			itemsByName[world.worldId] = world;
		}
		foreach (LevelInfo level in levelInfos)
		{
			itemsByName[level.id] = level;
		}
		foreach (CharacterInfo character in characterInfos)
		{
			itemsByName[character.id] = character;
		}
		SetLoadResponse(true, true, GetType().Name + ": " + CAROUSEL_ITEMS_ASSETNAME);
	}

	/// <summary>
	/// The level, world or character of that name, or null; a missing name is logged unless
	/// warnIfMissing is false.
	/// </summary>
	public object GetByName(string name, bool warnIfMissing = true)
	{
		object item;
		if (name == null || !itemsByName.TryGetValue(name, out item))
		{
			if (warnIfMissing)
			{
				Debug.LogWarning("CarouselItemsInfo: no item named " + name);
			}
			return null;
		}
		return item;
	}

	public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
	{
		loadResponse.NotifyOfCompletion(loadComplete, success, message);
	}
}
