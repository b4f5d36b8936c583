using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>Specifies where in the screen a banner ad should appear.</summary>
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
    }
}
