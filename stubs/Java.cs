// Stand-in for the Java side on the device: the Android classes and the ad SDK's jar (package
// com.jirbo.adcolony), as C# classes named as in Java, plus AdServer, which plays the ad server.
using System;
using System.Collections.Generic;

namespace android.app {
	public class Activity {
		// The device's screen: its smallest width in dp; a phone unless set otherwise.
		public static int smallestScreenWidthDp = 360;

		// Shows the view: the screen draws it once.
		public void setContentView (android.view.View view) => view.draw (new android.graphics.Canvas ());
	}
}

namespace android.view {
	public class View {
		public void draw (android.graphics.Canvas canvas) => Android.Runtime.JNIEnv.Call (this, GetType ().GetMethod ("onDraw"), new object[] { canvas });

		public virtual void onDraw (android.graphics.Canvas canvas) { }
	}
}

namespace android.graphics {
	public class Canvas {
		// What is drawn goes to standard output, as the screen would show it.
		public void drawText (string text) => Console.WriteLine (text);
	}
}

namespace com.jirbo.adcolony {
	public class AdColony {
		static android.app.Activity current_activity;
		internal static string app_id, custom_id, device_id;
		internal static string[] zone_ids;
		internal static bool configured, enabled = true, paused;
		internal static readonly List<AdColonyV4VCListener> v4vc_listeners = new ();
		internal static AdColonyURLListener url_listener;

		public static void configure (android.app.Activity activity, string app_id, string[] zone_ids)
		{
			current_activity = activity;
			AdColony.app_id = app_id;
			AdColony.zone_ids = zone_ids;
			configured = true;
		}

		public static bool isConfigured () => configured;
		public static android.app.Activity activity () => current_activity;
		public static string getCustomID () => custom_id;
		public static void setCustomID (string id) => custom_id = id;
		public static string getDeviceID () => device_id;
		public static void setDeviceID (string id) => device_id = id;
		public static bool isTablet () => android.app.Activity.smallestScreenWidthDp >= 600;
		public static void enable (bool on) => enabled = on;
		public static void pause () => paused = true;

		public static bool resume (android.app.Activity activity)
		{
			current_activity = activity;
			paused = false;
			return configured;
		}

		public static void addV4VCListener (AdColonyV4VCListener listener)
		{
			if (listener != null)
				v4vc_listeners.Add (listener);
		}

		public static void removeV4VCListener (AdColonyV4VCListener listener) => v4vc_listeners.Remove (listener);
		public static void setURLListener (AdColonyURLListener listener) => url_listener = listener;

		public class URLS { }
	}

	public class AdColonyVideoAd { }

	public interface AdColonyV4VCListener {
		void onAdColonyV4VC (bool success, string name, int amount);
	}

	public interface AdColonyURLListener {
		void onAdColonyURL (string url);
	}

	public class AdColonyDialog : android.view.View {
		public static int maxed_out = 1, post_popup = 2, pre_popup = 3;
		readonly string text;

		public AdColonyDialog (string text, int type, AdColonyVideoAd ad) { this.text = text; }

		public static bool isReady () => AdColony.configured && AdColony.enabled && !AdColony.paused;

		public override void onDraw (android.graphics.Canvas canvas) => canvas.drawText (text);
	}
}

namespace Stubs {
	// The ad server: a granted reward reaches every V4VC listener of a configured, enabled SDK;
	// an opened URL reaches the URL listener.
	public static class AdServer {
		public static void Reward (bool success, string currencyName, int amount)
		{
			if (com.jirbo.adcolony.AdColony.configured && com.jirbo.adcolony.AdColony.enabled)
				foreach (var listener in com.jirbo.adcolony.AdColony.v4vc_listeners.ToArray ())
					listener.onAdColonyV4VC (success, currencyName, amount);
		}

		public static void OpenURL (string url) => com.jirbo.adcolony.AdColony.url_listener?.onAdColonyURL (url);
	}
}
