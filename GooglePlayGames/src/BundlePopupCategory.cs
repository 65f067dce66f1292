/*
 * Lays a bundle category's item labels out in columns, each column growing downward from its own
 * running height.
 */
using Boomlagoon.JSON;
using UnityEngine;

public class BundlePopupCategory : MonoBehaviour
{
	public enum BundleCategoryType
	{
		Characters = 0,
		Costumes = 1,
		Gliders = 2,
		Boosts = 3
	};

	[SerializeField] private LocalizableTextMeshPlus categoryName;

	[SerializeField] private tk2dSprite categoryIcon;

	[SerializeField] private tk2dSlicedSprite categoryBackground;
	[SerializeField] private float categoryMinHeight, categoryHeightPerItem;
	[SerializeField] private float backgroundMinHeight;
	
	[SerializeField] private GameObject bundleItemTemplate;
	[SerializeField] private int numBundleItemColumns;
	[SerializeField] private float bundleItemXSpacing, bundleItemYSpacing;
	
	private float[] colHeights;
	private float maxHeight;

	// Create a bundle item with the given text and plack it in the next+1 position
	private void CreateBundleItem(string itemText, int index)
	{
		// Calculate the "row" and "column" based on the numBundleItemColumns
		int col = index % numBundleItemColumns;

		// Items fill the columns in turn: with 3 columns, index 4 goes to column 1 at x =
		// bundleItemXSpacing and that column's current y. colHeights needs an entry for each
		// column.
		Vector3 itemPos = new Vector3(col * bundleItemXSpacing, colHeights[col], 0);
		colHeights[col] -= bundleItemYSpacing;
		// colHeights only ever falls, so maxHeight ends as the depth of the lowest column.
		if(-colHeights[col] > maxHeight)
		maxHeight = -colHeights[col];

		GameObject bundleItem = NGUITools.AddChild(gameObject, bundleItemTemplate);
		bundleItem.transform.localPosition = itemPos;
		TextMeshPlus textMeshPlus = bundleItem.GetComponent<TextMeshPlus>();
		textMeshPlus.text = itemText;
	}
}
