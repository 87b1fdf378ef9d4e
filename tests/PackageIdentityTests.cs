/*
 * Checks that LocalPackageMeta equality and hash codes depend only on id and version, not on
 * visibleName or includeInManifest.
 */
using UnityEngine;
using Valdanix.SDKManager;
using Xunit;

public class PackageIdentityTests
{
    static LocalPackageMeta Package(string id, string version, string name)
    {
        var p = ScriptableObject.CreateInstance<LocalPackageMeta>();
        p.id = id; p.version = version; p.visibleName = name;
        return p;
    }

    [Fact]
    public void SameIdAndVersionAreOnePackageWhateverTheRest()
    {
        var a = Package("com.ads", "1.2.0", "Ads");
        var b = Package("com.ads", "1.2.0", "Ads (copy)");
        b.includeInManifest = true;
        Assert.True(a.Equals(b));
        // Equal packages must share a hash code, or hashed collections would treat them as two
        // packages.
        Assert.Equal(a.GetHashCode(), b.GetHashCode());
        Assert.False(a.Equals(Package("com.ads", "1.3.0", "Ads")));
        Assert.False(a.Equals(Package("com.other", "1.2.0", "Ads")));
    }
}
