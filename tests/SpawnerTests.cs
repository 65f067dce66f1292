using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnerTests : StandInTest
{
	// A tile prefab as the tile holds it: its end, where the next tile attaches, 100 units ahead.
	private static GameObject TilePrefab(string name)
	{
		GameObject tile = (GameObject)Resources.Load(name);
		GameObject attach = new GameObject("AttachPoint");
		attach.transform.SetParent(tile.transform, false);
		attach.transform.localPosition = new Vector3(0f, 0f, 100f);
		return tile;
	}

	[Fact]
	public void TheRaceStartSetsTheSpawnerGoingAndItKeepsItsTileWindowAroundThePlayerWithRampEndsAfterRampStarts()
	{
		GameObject prefab = (GameObject)Resources.Load("Spawner");
		Spawner spawner = prefab.GetComponent<Spawner>();
		spawner.tileData = Resources.Load<TextAsset>("Tiles/tile_data");
		spawner.prefabs = new List<Object> { TilePrefab("straight"), TilePrefab("ramp_start"), TilePrefab("ramp_end") };
		spawner.startPrefab = (GameObject)spawner.prefabs[0];
		spawner.minTiles = 2;
		spawner.maxTiles = 4;
		// The level holds its spawner under its GameManager part, off until the race start
		// switches that part on.
		GameObject level = (GameObject)Object.Instantiate(Resources.Load("DashGameInit"));
		GameObject managers = new GameObject("GameManager");
		managers.SetActive(false);
		managers.transform.parent = level.transform;
		Transform world = ((GameObject)Object.Instantiate(prefab, managers.transform)).GetComponent<Spawner>().worldParent;
		GameObject player = new GameObject("Player");
		player.tag = DashConstants.PLAYER;
		StandInLoop.RunFrame();
		Assert.Equal(0, world.childCount);

		EventManager.Instance.PostEvent(DashGameInit.INIT_GAMEMANAGER);
		StandInLoop.RunFrame();
		Assert.Equal(4, world.childCount);

		List<string> order = new List<string>();
		for (int z = 50; z <= 3000; z += 50)
		{
			player.transform.position = new Vector3(0f, 0f, z);
			StandInLoop.RunFrame();
			Transform[] window = world.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
			// The window holds four tiles end to end, from the one the player is on.
			Assert.Equal(4, window.Length);
			Assert.InRange(z - window[0].position.z, 0f, 99f);
			for (int i = 1; i < window.Length; i++)
				Assert.Equal(window[i - 1].position.z + 100f, window[i].position.z);
			foreach (Transform tile in window)
				if (!order.Contains(tile.name + "@" + tile.position.z))
					order.Add(tile.name + "@" + tile.position.z);
		}

		List<string> names = order.Select(n => n.Substring(0, n.IndexOf("(Clone)"))).ToList();
		Assert.Equal(34, names.Count);
		Assert.Contains("ramp_end", names);
		for (int i = 1; i < names.Count; i++)
			Assert.Equal(names[i - 1] == "ramp_start", names[i] == "ramp_end");
	}

	[Fact]
	public void ACoinSpawnerLaysItsCoinsAlongTheTileSplineUntilTheSplineEnds()
	{
		GameObject prefab = (GameObject)Resources.Load("StraightCoinSpawner");
		StraightCoinSpawner coins = prefab.GetComponent<StraightCoinSpawner>();
		// The tile's spline, starting 5 units behind the spawner, and its nodes 50 units apart, as
		// the tile holds them.
		coins.spline.transform.localPosition = new Vector3(0f, 0f, -5f);
		for (int i = 0; i < 3; i++)
		{
			GameObject node = new GameObject("Node" + i, typeof(Node));
			node.transform.SetParent(coins.spline.transform, false);
			node.transform.localPosition = new Vector3(0f, 0f, 50f * i);
		}
		coins.numberOfCoins = 20;
		coins.distanceBetweenCoins = 10f;
		coins.useChanceAsPercent = 100;
		GameObject spawner = (GameObject)Object.Instantiate(prefab, new Vector3(0f, 0f, 5f), Quaternion.identity);

		StandInLoop.RunFrames(2);

		// From the spawner on, a coin every 10 units, as far as the spline's last node.
		Transform laid = GameObject.Find("ActiveCoins").transform;
		Assert.Equal(new float[] { 5, 15, 25, 35, 45, 55, 65, 75, 85, 95 }, laid.Cast<Transform>().Select(c => c.position.z));
		Assert.All(laid.Cast<Transform>(), c => Assert.True(c.gameObject.activeSelf && c.name == AbstractCoinSpawner.COIN_NAME));

		// A spawner whose tile goes gives its coins back.
		spawner.SetActive(false);
		Assert.Equal(0, laid.childCount);
	}
}
