/*
 * Native ad types; CustomTemplate is the only member, value zero.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
