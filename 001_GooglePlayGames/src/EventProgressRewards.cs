using UnityEngine;

public class EventProgressRewards : BaseMonoBehaviour
{
	/// <summary>
	/// 20 pixels make one unit, so a 100-pixel height comes to 5 units.
	/// </summary>
	private const float PIXELS_PER_METER = 20f;
	
	/// <summary>
	/// Header only groups fields in the inspector; it has no effect at run time.
	/// </summary>
	[Header("Template")]
	[SerializeField] private GameObject entryTemplate;
	
	[Header("Transforms")]
	[SerializeField] private Transform root;
	
	[SerializeField] private Transform topAnchor;
	
	[SerializeField] private Transform bottomAnchor;
	
	[Header("Spacing")]
	[SerializeField] private float footerHeight;

	[SerializeField] private float entrySpacing;
	
	[SerializeField] private float sectionPadding;

	[Header("Background")]
	[SerializeField] private tk2dSlicedSprite background;
	
	public void Init(SpecialEventData eventData)
	{
	}
}
