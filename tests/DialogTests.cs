using UnityEngine;
using Xunit;

public class DialogTests : StandInTest
{
	[Fact]
	public void TheRaceStartDialogShowsInTheTopSlotAtTheRacesStartUntilItExpires()
	{
		SplineMover rider = RaceFromThePreGamePopup();
		Transform top = Object.FindObjectOfType<DialogDisplay>().transform.Find("Top");

		// The race's first tile starts the shipped dialog, which takes the top slot for 4 seconds.
		StandInLoop.RunFrame();
		Assert.True(top.gameObject.activeSelf);
		Assert.Equal(TextMeshPlus.StaticLookupTerm("dialog_race_start"), top.Find("dialogText").GetComponent<LocalizableTextMeshPlus>().text);
		StandInLoop.RunFrames((int)(4.5f / StandInLoop.Step));
		Assert.False(top.gameObject.activeSelf);

		// The straight tiles after it start no dialog.
		Assert.True(StandInLoop.RunUntil(() => rider.transform.position.z > 620f, 600));
		Assert.False(top.gameObject.activeSelf);
	}
}
