/*
 * Shows whether a fishing place's hook, line, reel and rod requirements are met, with their
 * minimum values, and offers buttons to start fishing, change tackle or close. OnCreate wires the
 * click handlers once. OnOpen stores the place from the intent and refreshes the indicators and
 * labels. The switch-tackle handler reads that stored place. OnOpen shows the Android feature view
 * and OnClose closes it again.
 */
using UnityEngine;
using DalteRex;

public class ChallengingFishingSpotUIHolder : BaseUIHolder
{
    [Binding]
    public GameObject Close;

    [Binding]
    public GameObject HookOk;

    [Binding]
    public GameObject HookWarning;

    [Binding]
    public GameObject HookPropValueText;

    [Binding]
    public GameObject LineOk;

    [Binding]
    public GameObject LineWarning;

    [Binding]
    public GameObject LinePropValueText;

    [Binding]
    public GameObject ReelOk;

    [Binding]
    public GameObject ReelWarning;

    [Binding]
    public GameObject ReelPropValueText;

    [Binding]
    public GameObject RodOk;

    [Binding]
    public GameObject RodWarning;

    [Binding]
    public GameObject RodPropValueText;

    [Binding]
    public GameObject Btn_GoFishing;

    [Binding]
    public GameObject Btn_SwitchTackle;

    /// <summary>
    /// Set by each OnOpen; null when the intent carries no place, and then the switch-tackle button
    /// does nothing.
    /// </summary>
    private Place place;

    public override void OnCreate()
    {

        Btn_GoFishing.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            // Opens the loading screen with the scene name and target uri, closing all open
            // screens first.
            new Intent(App.LOADING_URI).PutData("scene", "Fishing").PutData("uri", App.FISHING_URI).CloseAll().Go();
            DailyBonus.FishingPlayOnce = true;
            SoundManager.Instance.PlayGoFishing();
            SoundManager.Instance.PlayStartMenuMusic(false);
        };

        Btn_SwitchTackle.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
			if(place == null)
			{
				return;
			}
			// Checks run rod, reel, line, hook, and only the first failing item opens the detail
			// screen; for example, if reel and hook both fail, the title is "reel". When all pass,
			// nothing opens but the button sound still plays.
			if(!place.IsRodOk()){
				Intent _intent = new Intent(App.TACKLE_DETAIL_URI);
				_intent.PutData("title", "rod");
				_intent.CloseCurrent(2).Go();
			}else if(!place.IsReelOk()){
				Intent _intent = new Intent(App.TACKLE_DETAIL_URI);
				_intent.PutData("title", "reel");
				_intent.CloseCurrent(2).Go();
			}else if(!place.IsLineOk()) {
				Intent _intent = new Intent(App.TACKLE_DETAIL_URI);
				_intent.PutData("title", "line");
				_intent.CloseCurrent(2).Go();
			}else if(!place.IsHookOk()) {
				Intent _intent = new Intent(App.TACKLE_DETAIL_URI);
				_intent.PutData("title", "hook");
				_intent.CloseCurrent(2).Go();
			}
			SoundManager.Instance.PlayButton();
        };

        Close.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            SoundManager.Instance.PlayButton();
            this.Back(1, false);
        };
    }

    public override void OnOpen(Intent intent)
    {
        place = intent.GetData("place", null) as Place;
        if (place != null)
        {
            // Hiding both states first leaves exactly one of Ok or Warning visible per item after
            // the checks below.
            HookOk.Hide();
            HookWarning.Hide();
            LineOk.Hide();
            LineWarning.Hide();
            ReelOk.Hide();
            ReelWarning.Hide();
            RodOk.Hide();
            RodWarning.Hide();
            if (place.IsHookOk())
            {
                HookOk.Show();
            }
            else
            {
                HookWarning.Show();
            }
            if (place.IsLineOk())
            {
                LineOk.Show();
            }
            else
            {
                LineWarning.Show();
            }
            if (place.IsReelOk())
            {
                ReelOk.Show();
            }
            else
            {
                ReelWarning.Show();
            }
            if (place.IsRodOk())
            {
                RodOk.Show();
            }
            else
            {
                RodWarning.Show();
            }
            HookPropValueText.UILabel().text = place.MinSkillPower.ToString("0.0") + "+";
            // Tension is shown as its square root with no decimals; for example, MinTension 150
            // gives 12.25, displayed as "12+".
            LinePropValueText.UILabel().text = Mathf.Sqrt(place.MinTension).ToString("0") + "+";
            ReelPropValueText.UILabel().text = place.MinReelSpeed.ToString("0.0") + "+";
            RodPropValueText.UILabel().text = place.MinStrength + "+";
        }
        // Runs even when no place was passed, so the feature view always opens with this screen.
        AndroidJavaManager.ShowFeatureView();
    }

    public override void OnClose()
    {
		AndroidJavaManager.CloseFeatureView();
    }
}
