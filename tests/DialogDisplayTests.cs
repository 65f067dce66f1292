using UnityEngine;
using Xunit;

public class DialogDisplayTests : StandInTest
{
	[Fact]
	public void ADialogStartedByDialogManagerShowsInItsSlotAndLeavesWhenItExpires()
	{
		DialogManager manager = DialogManager.Instance;
		DialogDisplay display = ((GameObject)Object.Instantiate(Resources.Load("DialogDisplay"))).GetComponent<DialogDisplay>();
		StandInLoop.RunFrame();
		GameObject entry = display.GetComponentsInChildren<DialogEntry>(true)[0].gameObject;
		Assert.False(entry.activeSelf);

		// The shipped dialog shows its line in the Top slot for its 4 seconds.
		manager.StartDialog(manager.GetDialog("dialog_race_start"));
		StandInLoop.RunFrame();
		Assert.True(entry.activeSelf);
		Assert.Equal("dialog_race_start", entry.transform.Find("dialogText").GetComponent<LocalizableTextMeshPlus>().text);

		StandInLoop.RunFrames((int)(3.5f / StandInLoop.Step));
		Assert.True(entry.activeSelf);
		StandInLoop.RunFrames((int)(1f / StandInLoop.Step));
		Assert.False(entry.activeSelf);
	}
}
