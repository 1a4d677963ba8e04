using System;
using UnityEngine;

namespace Versioning
{
#pragma warning disable 0618
    // SVN versioning info
    public static class VersionInfo
    {
        /// <summary>
        /// Compared ordinally and case-sensitively with the BuildService string stored in the
        /// resource, so "jenkins" matches neither constant.
        /// </summary>
        public const string CloudBuildServiceName = "CloudBuild";
        public const string JenkinsServiceName = "Jenkins";

        internal const string VersionDataFileName = "Version";

        /// <summary>
        /// Path relative to a Resources folder and without extension, as Resources.Load expects,
        /// e.g. an asset at Resources/SolvoVex/Version.asset.
        /// </summary>
        internal const string VersionDataPath =
            "SolvoVex/" + VersionDataFileName;

        private static string fullBuildVersion = "0.0.0.0";
        private static string buildVersion = "0.0.0";
        private static string shortBuildVersion = "0.0";
        private static int androidVersionCode = 0;
        private static int buildNumber = 0;
        private static string buildService = "";
        private static string gitCommitHash = "";
        private static string gitBranch = "";
        private static string releaseName = "";
        private static int revision = 0;
        private static DateTime buildDate = DateTime.MinValue;

        /// <summary>
        /// Version of the build.
        /// </summary>
        public static string FullBuildVersion
        {
            get { return fullBuildVersion; }
        }

        /// <summary>
        /// Version excluding the revision. It is the version that should
        /// be used internally and not the FullBuildVersion.
        /// </summary>
        public static string BuildVersion
        {
            get { return buildVersion; }
        }

        /// <summary>
        /// Version with only the 1.0 portion of 1.0.0
        /// </summary>
        public static string ShortBuildVersion
        {
            get { return shortBuildVersion; }
        }

        /// <summary>
        /// Version code in Android's required format.  Only
        /// valid for Android builds.
        /// </summary>
        public static int AndroidVersionCode
        {
            get { return androidVersionCode; }
        }

        /// <summary>
        /// Build number in iOS's required format.  Only
        /// valid for iOS builds.
        /// </summary>
        public static string IOSBuildNumber
        {
            get { return fullBuildVersion; }
        }

        /// <summary>
        /// SVN revision number of the build.
        /// </summary>
        public static int SVNRevision
        {
            get { return revision; }
        }
        
        /// <summary>
        /// Whether or not this build was build with Unity's Cloud Build service.
        /// </summary>
        public static bool IsBuiltWithCloudBuild
        {
            get { return string.Equals(buildService, CloudBuildServiceName); }
        }

        /// <summary>
        /// Whether or not this build was built with Jenkins.
        /// </summary>
        public static bool IsBuiltWithJenkins
        {
            get { return string.Equals(buildService, JenkinsServiceName); }
        }

        /// <summary>
        /// Direct build number on Unity's Cloud Build Service, or 0 on everything else.
        /// </summary>
        [Obsolete("Replace this with the 'BuildNumber' property, and check if the build service is Cloud Build.", true)]
        public static int CloudBuildNumber
        {
            // Obsolete with error set to true, so any use is a compile error.
            get { return IsBuiltWithCloudBuild ? BuildNumber : 0; }
        }

        /// <summary>
        /// Direct build number of builds from CI machines. If the build was built with Cloud Build, then this will be the 
        /// same as before, as it will query the Cloud Build service and retrieve the necessary build number.
        /// If 0, then the build is a development build and not built on CI.
        /// </summary>
        public static int BuildNumber
        {
            get { return buildNumber; }
        }

        /// <summary>
        /// Creates a string of the service name that generated the build.
        /// If empty, then this is a local development build.
        /// </summary>
        public static string BuildService
        {
            get { return buildService; }
        }
        
        /// <summary>
        /// Gets the git commit hash of this build. Empty string if not stored or
        /// available or if the project is stored in a repository other than Git.
        /// </summary>
        public static string GitCommitHash
        {
            get { return gitCommitHash; }
        }
        
        /// <summary>
        /// The branch that this build was created off of in SCM. Empty if not 
        /// stored or available.
        /// </summary>
        public static string GitBranch
        {
            get { return gitBranch; }
        }

        /// <summary>
        /// Release name attached to this build (if created through
        /// Cloud Build). If not created through Cloud Build or CI servers,
        /// then this is empty.
        /// </summary>
        public static string ReleaseName
        {
            get { return releaseName; }
        }

        /// <summary>
        /// SVN revision number of the build.
        /// </summary>
        public static int Revision
        {
            get { return revision; }
        }

        /// <summary>
        /// Build date in UTC time of when the build was made.
        /// </summary>
        public static DateTime BuildDate
        {
            get { return buildDate; }
        }

        /// <summary>
        /// Version of Unity that this build was made with.
        /// </summary>
        public static string UnityVersion
        {
            get { return Application.unityVersion; }
        }

        /// <summary>
        /// Runs once, before the first access to any member, so the resource is loaded only then.
        /// </summary>
        static VersionInfo()
        {
            GetVersionInfo();
        }

        private static void GetVersionInfo()
        {
            // Null when the asset is missing or is not a VersionData, which sends control to the
            // Application.version fallback.
            VersionData versionData = Resources.Load<VersionData>(VersionDataPath);

            if (versionData != null)
            {
                fullBuildVersion = versionData.FullBuildVersion;
                buildVersion = versionData.ShortBuildVersion;

                // An empty full version falls back to the short one, e.g. "1.2.3" for both. If
                // both are empty, both reset to zeros.
                if (string.IsNullOrEmpty(fullBuildVersion))
                {
                    if (!string.IsNullOrEmpty(buildVersion))
                    {
                        fullBuildVersion = buildVersion;
                    }
                    else
                    {
                        fullBuildVersion = "0.0.0.0";
                        buildVersion = "0.0.0";
                    }
                }
                else if (string.IsNullOrEmpty(buildVersion))
                {
                    // No short build version yet. Cut off the revision from the full build version
                    // and store that as the short version.
                    buildVersion = GetShortVersionString(fullBuildVersion, 3);
                }

                // Create a shorter version string
                shortBuildVersion = GetShortVersionString(buildVersion, 2);

                // Set the data from the resource.
                androidVersionCode = versionData.AndroidVersionCode;
                // Unlike the version strings, these are copied as stored, with no fallback for
                // empty or zero values.
                revision = versionData.Revision;
                buildNumber = versionData.BuildNumber;
                buildService = versionData.BuildService;
                gitCommitHash = versionData.GitCommitHash;
                gitBranch = versionData.GitBranch;
                releaseName = versionData.ReleaseName;
                buildDate = versionData.BuildDate;
            }
            else
            {
                // Could not load the version integer file in, which
                // should exist. Set the values to generic depending on if
                // we are in the Unity Editor or in a built player.
                fullBuildVersion = Application.version;
                // Application.version may have any number of parts, and here the full and build
                // versions are identical.
                buildVersion = Application.version;
                shortBuildVersion = GetShortVersionString(buildVersion, 2);
                androidVersionCode = 0;
                revision = 0;
                buildNumber = 0;
                buildService = "";
                gitCommitHash = "";
                gitBranch = "";
                releaseName = "";
                // With no resource, this is the time of loading, not of building, and it changes
                // on every Refresh.
                buildDate = DateTime.UtcNow;
            }
        }

        private static string GetShortVersionString(string versionStr, int count)
        {
            if (string.IsNullOrEmpty(versionStr))
                return "0.0";

            try
            {
                return new Version(versionStr).ToString(count); // Only pick out the 'major.minor' version. We don't care about the revision number here.
            }
            catch
            {
                // Reached when Version cannot parse the input or ToString(count) asks for more
                // components than it has.
                try
                {
                    return new Version("0.0.0.0").ToString(count);
                }
                catch
                {
                    // Only reached when count is outside 0 to 4, the range Version.ToString
                    // accepts for a four-part version.
                    return count > 2 ? "0.0.0" : "0.0";
                }
            }
        }

        /// <summary>
        /// Only used internally. Refreshes this static class to determine what the proper
        /// info is. Since it's a static class, this can only be used in a packaged build.
        /// This is here only for internal use, and so something does not accidentally get refreshed
        /// again and reread any version strings that should not be modified.
        /// </summary>
        public static void Refresh()
        {
            // Re-reads the resource and overwrites every static value, including the fallback
            // build date.
            GetVersionInfo();
        }
    }
}
