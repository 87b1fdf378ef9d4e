/*
 * Describes a local package as a Unity asset, with a name, id, version, manifest flag and its
 * dependencies; two of these count as equal when id and version match, other fields aside.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Valdanix.SDKManager
{
    [CreateAssetMenu(fileName = "LocalPackageMeta", menuName = "Scriptable Objects/Valdanix/SDK Manager/Local Package Info", order = 1)]
    public class LocalPackageMeta : ScriptableObject
    {
        public string visibleName;
        public string id;
        public string version;
        public bool includeInManifest;
        public List<LocalPackageMeta> dependencies;

        public override bool Equals(object obj)
        {
            if (!(obj is LocalPackageMeta)) return false;
            // Requires a non-null id and version on this instance.
            return id.Equals((obj as LocalPackageMeta).id) && version.Equals((obj as LocalPackageMeta).version);
        }

        public override int GetHashCode()
        {
            // Hashes the same two fields that Equals compares, so equal assets share a hash in
            // sets and dictionaries.
            return HashCode.Combine(id, version);
        }
    }
}
