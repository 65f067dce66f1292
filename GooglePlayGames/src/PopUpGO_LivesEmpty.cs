using UnityEngine;

public class PopUpGO_LivesEmpty : PopUpGOAbstract
{
		public  TextMeshPlus   screenText;
		public  TextMeshPlus   nextLifeLabel;
		public  TextMeshPlus   nextLifeTimer;

		/// <summary>
		/// parameters[0], when given, is the message's localization key. The time to the next life
		/// shows only while a life is still to come back.
		/// </summary>
		public override void CreatePopUpWindow (params object[] parameters)
		{
			if (parameters.Length > 0 && parameters[0] is string)
			{
				screenText.SetLocalizedText((string)parameters[0]);
			}
			bool lifeToCome = PlayerInfo.Instance.lostLives > 0;
			nextLifeLabel.gameObject.SetActive(lifeToCome);
			nextLifeTimer.gameObject.SetActive(lifeToCome);
		}
		
		protected override void ExitPanel(string[] parameters)
		{
	        if (_exitCallback != null)
			{
				_exitCallback(parameters);
			}
		}
		
		void Update ()
		{
			long whenregen = RunMode.Instance.User.WhenLivesRegenerated;
			System.TimeSpan delta = Utils.CompareDates(whenregen, Utils.GetCurrentTime());
			// Past regeneration times clamp to zero so the timer never shows negative values.
			if (delta.TotalSeconds < 0.0)
			{
				delta = new System.TimeSpan(0,0,0);
			}
			// Days are dropped and only minutes and seconds are shown: 1 h 5 min 30 s displays as
			// 05:30.
			System.TimeSpan span = new System.TimeSpan(delta.Hours, delta.Minutes, delta.Seconds);
			nextLifeTimer.Text = string.Format("{0:00}", span.Minutes) + ":" + string.Format("{0:00}", span.Seconds);
		}
}
