/*
 * On Awake, removes its own object when saved prefs show the burger glider and either the burger
 * player or all players as owned.
 */
using UnityEngine;

public class DependencyCheck : MonoBehaviour
{
	public string RequiredPlayer;
	public string RequiredGlider;
	
	void Awake()
	{
		if((PlayerPrefs.HasKey(ShopBackBtn.HAS_BURGER_PLAYER) || PlayerPrefs.HasKey(ShopBackBtn.HAS_ALL_PLAYERS)) && PlayerPrefs.HasKey(ShopBackBtn.HAS_BURGER_GLIDER))
		{
			Destroy(this.gameObject);
		}
	}
}
