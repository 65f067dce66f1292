using UnityEngine;
using Xunit;

public class DialogTests : StandInTest
{
	[Fact]
	public void AStartedDialogShowsInItsSlotUntilItExpires()
	{
		StartGame();
		Transform top = Object.FindObjectOfType<DialogDisplay>().transform.Find("Top");
		Assert.False(top.gameObject.activeSelf);

		// The shipped dialog takes the top slot for 4 seconds.
		DialogManager.Instance.StartDialog(DialogManager.Instance.GetDialog("dialog_race_start"));
		StandInLoop.RunFrame();
		Assert.True(top.gameObject.activeSelf);
		Assert.Equal(TextMeshPlus.StaticLookupTerm("dialog_race_start"), top.Find("dialogText").GetComponent<LocalizableTextMeshPlus>().text);
		StandInLoop.RunFrames((int)(4.5f / StandInLoop.Step));
		Assert.False(top.gameObject.activeSelf);
	}
}
