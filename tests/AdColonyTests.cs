/*
 * Tests the AdColony binding against Java-side objects: each test sets up the shared static SDK
 * state through AdColony.Configure, Enable, Pause or Resume, triggers rewards or URLs through
 * AdServer, and asserts on return values, handler calls or Java-side fields. Drawn captures
 * console output so that drawing can be checked as text. Tests that change shared statics, such as
 * screen width or PrePopup, set them back before they finish, because every test sees the same SDK
 * state and the same activity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Graphics;
using Com.Jirbo.Adcolony;
using Stubs;
using Xunit;

// The SDK's state is static, as on a device: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class AdColonyTests {
	static readonly Activity activity = new Activity ();

	/// <summary>
	/// Redirects Console.Out to a StringWriter only while draw runs and returns everything written.
	/// The finally block restores the real console even when draw throws.
	/// </summary>
	static string Drawn (Action draw)
	{
		var screen = new StringWriter ();
		var stdout = Console.Out;
		Console.SetOut (screen);
		try {
			draw ();
		} finally {
			Console.SetOut (stdout);
		}
		return screen.ToString ();
	}

	[Fact]
	public void Configure_KeepsActivityAndZones ()
	{
		var zones = new[] { "zone-1", "zone-2" };
		AdColony.Configure (activity, "app", zones);
		Assert.True (AdColony.IsConfigured);
		Assert.Same (activity, AdColony.Activity ());
		// Checks that Configure leaves the caller's zone array unchanged.
		Assert.Equal (new[] { "zone-1", "zone-2" }, zones);
		// Configures again with null zones, so the shared state no longer holds this test's zone
		// list.
		AdColony.Configure (activity, "app", null);
	}

	[Fact]
	public void CustomID_ReadsBackLastValue ()
	{
		AdColony.CustomID = "first";
		Assert.Equal ("first", AdColony.CustomID);
		AdColony.CustomID = "second";
		Assert.Equal ("second", AdColony.CustomID);
	}

	[Fact]
	public void DeviceID_ReadsBackLastValue ()
	{
		AdColony.DeviceID = "first";
		Assert.Equal ("first", AdColony.DeviceID);
		AdColony.DeviceID = "second";
		Assert.Equal ("second", AdColony.DeviceID);
	}

	[Fact]
	public void IsTablet_FollowsScreen ()
	{
		AdColony.Configure (activity, "app", "zone");
		Assert.False (AdColony.IsTablet);
		// Raising smallestScreenWidthDp to 600 must turn IsTablet true. The finally block puts
		// back 360, the width under which the assert above saw false.
		android.app.Activity.smallestScreenWidthDp = 600;
		try {
			Assert.True (AdColony.IsTablet);
		} finally {
			android.app.Activity.smallestScreenWidthDp = 360;
		}
	}

	[Fact]
	public void Enable_GatesIsReady ()
	{
		AdColony.Configure (activity, "app", "zone");
		Assert.True (AdColony.Resume (activity));
		// Disabling must clear IsReady even though Resume has just succeeded.
		AdColony.Enable (false);
		Assert.False (AdColonyDialog.IsReady);
		AdColony.Enable (true);
		Assert.True (AdColonyDialog.IsReady);
	}

	[Fact]
	public void PauseAndResume_GateIsReady ()
	{
		AdColony.Configure (activity, "app", "zone");
		AdColony.Enable (true);
		AdColony.Pause ();
		Assert.False (AdColonyDialog.IsReady);
		Assert.True (AdColony.Resume (activity));
		Assert.True (AdColonyDialog.IsReady);
	}

	[Fact]
	public void V4VCEvent_ReachesEachHandlerUntilRemoved ()
	{
		AdColony.Configure (activity, "app", "zone");
		var ads = new AdColony ();
		var got = new List<string> ();
		// One string per call records sender identity and all three reward arguments, so a single
		// Equal checks both order and values.
		EventHandler<AdColonyV4VCEventArgs> first = (sender, e) => got.Add ($"first {sender == ads} {e.P0} {e.P1} {e.P2}");
		EventHandler<AdColonyV4VCEventArgs> second = (sender, e) => got.Add ($"second {sender == ads}");
		ads.V4VC += first;
		ads.V4VC += second;
		AdServer.Reward (true, "coins", 5);
		Assert.Equal (new[] { "first True True coins 5", "second True" }, got);

		// A reward while the SDK is disabled must reach no handler. The final count of 2 covers
		// this case and the reward sent after both handlers are removed.
		AdColony.Enable (false);
		AdServer.Reward (true, "coins", 5);
		AdColony.Enable (true);
		ads.V4VC -= first;
		ads.V4VC -= second;
		AdServer.Reward (true, "coins", 5);
		Assert.Equal (2, got.Count);
		// Removing the last handler must also take the implementor off the Java-side listener
		// list, not just leave it there empty.
		Assert.Empty (com.jirbo.adcolony.AdColony.v4vc_listeners);
	}

	class Listener : Java.Lang.Object, IAdColonyV4VCListener {
		public readonly List<string> Rewards = new ();
		public void OnAdColonyV4VC (bool p0, string p1, int p2) => Rewards.Add ($"{p0} {p1} {p2}");
	}

	[Fact]
	public void OwnV4VCListener_GetsRewardsUntilRemoved ()
	{
		AdColony.Configure (activity, "app", "zone");
		AdColony.Enable (true);
		var listener = new Listener ();
		AdColony.AddV4VCListener (listener);
		AdServer.Reward (false, "gems", 3);
		// Only the reward sent before removal may arrive, so Rewards holds exactly one entry, with
		// false, gems and 3.
		AdColony.RemoveV4VCListener (listener);
		AdServer.Reward (true, "gems", 3);
		Assert.Equal (new[] { "False gems 3" }, listener.Rewards);
	}

	[Fact]
	public void URLEvent_ReachesHandlerUntilRemoved ()
	{
		var ads = new AdColony ();
		var got = new List<string> ();
		EventHandler<AdColonyURLEventArgs> handler = (sender, e) => got.Add ($"{sender == ads} {e.P0}");
		ads.URL += handler;
		AdServer.OpenURL ("https://example.com/a");
		ads.URL -= handler;
		AdServer.OpenURL ("https://example.com/b");
		Assert.Equal (new[] { "True https://example.com/a" }, got);
	}

	[Fact]
	public void DialogTypes_ReadAndWriteJavaFields ()
	{
		// The three dialog-type constants must be distinct values.
		Assert.Equal (3, new HashSet<int> { AdColonyDialog.MaxedOut, AdColonyDialog.PostPopup, AdColonyDialog.PrePopup }.Count);
		var before = AdColonyDialog.PrePopup;
		AdColonyDialog.PrePopup = 42;
		Assert.Equal (42, AdColonyDialog.PrePopup);
		// Restores the original value for later tests.
		AdColonyDialog.PrePopup = before;
	}

	[Fact]
	public void VideoAdDialog_DrawsItsText ()
	{
		var dialog = new AdColonyDialog ("Watch a video?", AdColonyDialog.PrePopup, new AdColonyVideoAd ());
		Assert.Equal ("Watch a video?" + Environment.NewLine, Drawn (() => dialog.OnDraw (new Canvas ())));
	}

	class OwnDialog : AdColonyDialog {
		public readonly List<(object, Canvas)> Draws = new ();
		public OwnDialog (string text) : base (text, PostPopup, new AdColonyVideoAd ()) { }

		public override void OnDraw (Canvas p0)
		{
			Draws.Add ((this, p0));
			base.OnDraw (p0);
		}
	}

	[Fact]
	public void OwnDialog_OverrideRunsWhenHostDraws ()
	{
		var dialog = new OwnDialog ("Thanks!");
		// The host draws the dialog through SetContentView rather than a direct OnDraw call, so
		// the override must run through that path. It must be recorded exactly once, with this
		// dialog as self and a non-null canvas.
		Assert.Equal ("Thanks!" + Environment.NewLine, Drawn (() => activity.SetContentView (dialog)));
		var (self, canvas) = Assert.Single (dialog.Draws);
		Assert.Same (dialog, self);
		Assert.NotNull (canvas);
	}
}
