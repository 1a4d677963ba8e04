/*
 * Writes one labelled console line per value: the package's own version string first, then each
 * build fact that VersionInfo exposes, including the build date in the universal sortable format.
 */
using System;
using Versioning;

namespace VersionInfoExample
{
    /// <summary>
    /// Prints the version of the running build, as a game would ask for it. Reads
    /// Resources/SolvoVex/Version.asset under the current directory, else falls back
    /// to the program's own version.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The asset is looked up from the process's working directory, not the executable's
        /// folder, so launching from another folder prints the fallback values.
        /// </summary>
        public static void Main()
        {
            Console.WriteLine("VersioningVersion: " + VersioningVersion.VersionString);
            Console.WriteLine("FullBuildVersion: " + VersionInfo.FullBuildVersion);
            Console.WriteLine("BuildVersion: " + VersionInfo.BuildVersion);
            Console.WriteLine("ShortBuildVersion: " + VersionInfo.ShortBuildVersion);
            Console.WriteLine("AndroidVersionCode: " + VersionInfo.AndroidVersionCode);
            Console.WriteLine("IOSBuildNumber: " + VersionInfo.IOSBuildNumber);
            Console.WriteLine("SVNRevision: " + VersionInfo.SVNRevision);
            Console.WriteLine("BuildNumber: " + VersionInfo.BuildNumber);
            Console.WriteLine("BuildService: " + VersionInfo.BuildService);
            Console.WriteLine("IsBuiltWithCloudBuild: " + VersionInfo.IsBuiltWithCloudBuild);
            Console.WriteLine("IsBuiltWithJenkins: " + VersionInfo.IsBuiltWithJenkins);
            Console.WriteLine("GitCommitHash: " + VersionInfo.GitCommitHash);
            Console.WriteLine("GitBranch: " + VersionInfo.GitBranch);
            Console.WriteLine("ReleaseName: " + VersionInfo.ReleaseName);
            Console.WriteLine("Revision: " + VersionInfo.Revision);
            // The "u" pattern prints yyyy-MM-dd HH:mm:ssZ and does no time-zone conversion of its
            // own.
            Console.WriteLine("BuildDate: " + VersionInfo.BuildDate.ToString("u"));
            Console.WriteLine("UnityVersion: " + VersionInfo.UnityVersion);
        }
    }
}
