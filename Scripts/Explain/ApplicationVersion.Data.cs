using System;

using UnityEngine;

namespace Explain
{
    /// <summary>
    /// The version data an ApplicationVersion asset holds; its properties read and write these.
    /// </summary>
    public partial class ApplicationVersion
    {
        [SerializeField] private string version;
        [SerializeField] private string branchName;
        [SerializeField] private string commit;
        [SerializeField] private string builtWith;

        /// <summary>
        /// Milliseconds since the Unix epoch, UTC.
        /// </summary>
        [SerializeField] private double builtAt;

        private static readonly DateTime UnixEpoch;
    }
}
