// An app's part: configure the SDK, set the IDs, listen for rewards and URLs, show a dialog.
using System;
using Android.App;
using Com.Jirbo.Adcolony;

// Configures the ad SDK with an activity, an app ID and two zone IDs, sets and prints its IDs,
// subscribes to the reward and URL events, has the ad server send one of each, then shows a dialog
// whose text is printed when the screen draws it.
var activity = new Activity ();
AdColony.Configure (activity, "app-id", "zone-1", "zone-2");
AdColony.CustomID = "player-42";
AdColony.DeviceID = "device-7";
Console.WriteLine ($"IsConfigured: {AdColony.IsConfigured}");
Console.WriteLine ($"IsTablet: {AdColony.IsTablet}");
Console.WriteLine ($"CustomID: {AdColony.CustomID}");
Console.WriteLine ($"DeviceID: {AdColony.DeviceID}");
Console.WriteLine ($"Activity () is the activity: {AdColony.Activity () == activity}");

var ads = new AdColony ();
// P2 is the amount and P1 the currency name, so the reward below prints "success True, 10 coins".
ads.V4VC += (sender, e) => Console.WriteLine ($"V4VC reward: success {e.P0}, {e.P2} {e.P1}");
ads.URL += (sender, e) => Console.WriteLine ($"URL: {e.P0}");
Stubs.AdServer.Reward (true, "coins", 10);
Stubs.AdServer.OpenURL ("https://example.com/offer");

Console.WriteLine ("Dialog on screen:");
activity.SetContentView (new AdColonyDialog ("Watch a video for 10 coins?", AdColonyDialog.PrePopup, new AdColonyVideoAd ()));
