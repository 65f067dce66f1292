using UnityEngine;

/// <summary>
/// Chooses which of a row of items are shown: a run of items from a first index. Clear shows none
/// (with its run starting at the given index), Init shows count items from first, and the top item
/// is the one at the first index.
/// </summary>
public class F_Sort : MonoBehaviour
{
	private int first;
	private int count;

	public void Clear()
	{
		Clear(0);
	}

	public void Clear(int firstIndex)
	{
		Init(firstIndex, 0);
	}

	public void Init(int firstIndex, int shownCount)
	{
		first = firstIndex;
		count = shownCount;
	}

	public bool IsShown(int index)
	{
		return index >= first && index < first + count;
	}

	public bool IsTopPip(int index)
	{
		return index == first;
	}
}
