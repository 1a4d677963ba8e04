/*
 * Holds one build's version details as a Unity asset. Each public property reads a serialized
 * private field, and its internal setter writes that field, so only code in the same assembly can
 * fill it. The static VersionInfo class loads this asset from Resources and copies the values into
 * its own fields, falling back to defaults where strings are empty. The build date is kept as a
 * count of UTC ticks rather than as a DateTime.
 */
using System;
using UnityEngine;

namespace Versioning
{
    /// <summary>
    /// Scriptable object containing the versioning data that represents
    /// the version of the build. This is compiled out of a MonoBehaviour into a SO
    /// because there were cases where the parsing from string to create something like the 
    /// Version class was slow.
    /// </summary>
    internal sealed class VersionData : ScriptableObject
    {
        public string FullBuildVersion
        {
            get { return fullBuildVersion; }
            internal set { fullBuildVersion = value; }
        }

        public string ShortBuildVersion
        {
            get { return shortBuildVersion; }
            internal set { shortBuildVersion = value; }
        }

        public int AndroidVersionCode
        {
            get { return androidVersionCode; }
            internal set { androidVersionCode = value; }
        }

        public int BuildNumber
        {
            get { return buildNumber; }
            internal set { buildNumber = value; }
        }

        public string BuildService
        {
            get { return buildService; }
            internal set { buildService = value; }
        }
        
        public string GitCommitHash
        {
            get { return gitCommitHash; }
            internal set { gitCommitHash = value; }
        }
        
        public string GitBranch
        {
            get { return gitBranch; }
            internal set { gitBranch = value; }
        }
        
        public string ReleaseName
        {
            get { return releaseName; }
            internal set { releaseName = value; }
        }
        
        public int Revision
        {
            get { return revision; }
            internal set { revision = value; }
        }

        /// <summary>
        /// The setter converts to UTC before taking ticks, and the getter always marks the result
        /// as UTC. A local time stored and then read back returns the same instant, expressed in
        /// UTC.
        /// </summary>
        public DateTime BuildDate
        {
            get { return new DateTime(buildDateTicks, DateTimeKind.Utc); }
            internal set { buildDateTicks = value.ToUniversalTime().Ticks; }
        }

        [SerializeField]
        private string fullBuildVersion = "0.0.0.0";

        [SerializeField]
        private string shortBuildVersion = "0.0.0";

        [SerializeField]
        private int androidVersionCode = 0;

        [SerializeField]
        private int buildNumber = 0;

        [SerializeField]
        private string buildService = "";
        
        [SerializeField]
        private string gitCommitHash = "";
        
        [SerializeField]
        private string gitBranch = "";
        
        [SerializeField]
        private string releaseName = "";

        [SerializeField]
        private int revision = 0;

        /// <summary>
        /// Ticks are stored as a long because Unity's serializer handles long fields but not
        /// DateTime. The default of zero reads back as DateTime.MinValue.
        /// </summary>
        [SerializeField]
        private long buildDateTicks = 0;
    }
}
