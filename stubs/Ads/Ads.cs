// Stand-in for the ad banners: no ad is shown; ShowAddBanner prints the position asked for.
using System;

public static class DorbeVan {
	public enum TeldetixAdPostion {
		TOP_CENTER,
		bottom,
		BOTTOM_CENTER,
		Bottom,
		TeldetixTop,
		BannerBottom,
		top
	}

	public static void ShowAddBanner (TeldetixAdPostion position) {
		Console.WriteLine ("banner " + position);
	}
}

public static class TeldetixAli {
	public enum TeldetixAdPostion {
		BannerDown
	}

	public static void ShowAddBanner (TeldetixAdPostion position) {
		Console.WriteLine ("banner " + position);
	}
}
