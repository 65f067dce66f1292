using UnityEngine;
using Xunit;

public class SdkTests : StandInTest
{
	[Fact]
	public void FacebookLoginIsRefusedAndTheGameCarriesOnAsAGuest()
	{
		StartGame();
		bool refused = false;
		EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_CONNECTION_FAILED, delegate(EventParamsInfo epi) { refused = true; });

		// Asking to log in for a feature opens the Facebook login, which the stand-in refuses.
		Session.singleton.ShowLoginDialogWithFeature(Session.Feature.GLIDERPARTS);

		Assert.True(refused);
		Assert.Null(FacebookManager.Instance.User);
		Assert.Equal(LoginOriginType.NONE, FacebookManager.loginOriginForRunMode);
		Assert.True(FacebookLoginCheck.Icon());
	}
}
