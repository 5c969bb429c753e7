/*
 * Holds build metadata as a ScriptableObject asset whose values anyone can read but only this
 * assembly can set, with the build time kept as UTC milliseconds since the Unix epoch.
 */
using System;

using UnityEngine;

namespace Explain
{
    public partial class ApplicationVersion : ScriptableObject
    {
        public string Version
        {
            get { return version; }
            internal set { version = value; }
        }

        public string BranchName
        {
            get { return branchName; }
            internal set { branchName = value; }
        }

        public string Commit
        {
            get { return commit; }
            internal set { commit = value; }
        }

        public string BuiltWith
        {
            get { return builtWith; }
            internal set { builtWith = value; }
        }

        internal DateTime BuiltAt
        {
            set
            {
                // Converting to UTC first makes local-time inputs store the same instant; for
                // example, 1970-01-01 00:00:01 UTC gives 1000.
                builtAt = value.ToUniversalTime().Subtract(UnixEpoch).TotalMilliseconds;
            }
        }

        /// <summary>
        /// Sets UnixEpoch once, before any BuiltAt assignment reads it.
        /// </summary>
        static ApplicationVersion()
        {
            UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        }
    }
}
