namespace GoogleMobileAds.Api
{
    // Gender information.
    public enum Gender
    {
        // The gender is unknown.  This is the default.
        Unknown = 0,
        // The user's gender is male.
        Male = 1,
        // The user's gender is female.
        Female = 2
    }
}
