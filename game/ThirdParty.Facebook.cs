public partial class ThirdParty
{
    // No Facebook user logs in here, so there is no user info to load and set-up completes.
    private void LoadFBUserInfo()
    {
        Initializer.Instance.InitCompleted = true;
    }
}
