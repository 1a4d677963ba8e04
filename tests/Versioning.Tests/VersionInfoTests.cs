/*
 * Tests VersionInfo by writing a Version asset under the working directory and calling
 * VersionInfo.Refresh. Each test then checks the values that VersionInfo exposes, with TearDown
 * deleting the file after every test. Each test calls Refresh after changing the file, so the
 * checked values come from the file as it stands and not from an earlier read.
 */
using System;
using System.IO;
using NUnit.Framework;
using UnityEngine;

namespace Versioning.Tests
{
    /// <summary>
    /// Calls VersionInfo as a game does, after writing (or removing) the Version asset it loads.
    /// </summary>
    public class VersionInfoTests
    {
        private const string AssetFile = "Resources/SolvoVex/Version.asset";

        /// <summary>
        /// buildService defaults to empty, so tests that ignore the service write a blank value.
        /// The YAML header lines either hold no colon or are passed over by the loader unless they
        /// name a [SerializeField] field of the asset type.
        /// </summary>
        private static void WriteAsset(string fullBuildVersion, string shortBuildVersion, string buildService = "")
        {
            // CreateDirectory does nothing when the folder already exists, so it can run before
            // every write.
            Directory.CreateDirectory(Path.GetDirectoryName(AssetFile));
            File.WriteAllText(AssetFile,
                "%YAML 1.1\n--- !u!114 &11400000\nMonoBehaviour:\n  m_Name: Version\n" +
                "  fullBuildVersion: " + fullBuildVersion + "\n" +
                "  shortBuildVersion: " + shortBuildVersion + "\n" +
                "  androidVersionCode: 20401\n  buildNumber: 37\n" +
                "  buildService: " + buildService + "\n" +
                "  gitCommitHash: 9f3c2a1\n  gitBranch: release/2.4\n  releaseName: Autumn\n" +
                "  revision: 1234\n  buildDateTicks: 639010512000000000\n");
        }

        [TearDown]
        public void RemoveAsset()
        {
            // This also runs mid-test in the fallback test, so TearDown then meets a file that was
            // already deleted.
            File.Delete(AssetFile);
        }

        [Test]
        public void PackageVersionMatchesItsString()
        {
            Assert.That(VersioningVersion.Version.ToString(), Is.EqualTo(VersioningVersion.VersionString));
        }

        /// <summary>
        /// Each case writes one service name, taken from the constants rather than typed out, and
        /// expects exactly one of the two flags to be set.
        /// </summary>
        [TestCase(VersionInfo.JenkinsServiceName, true, false)]
        [TestCase(VersionInfo.CloudBuildServiceName, false, true)]
        public void ReadsTheBuildsVersionAsset(string service, bool jenkins, bool cloudBuild)
        {
            // The asset's shortBuildVersion 2.4.1 is expected back as BuildVersion, while
            // ShortBuildVersion keeps only its first two parts, 2.4.
            WriteAsset("2.4.1.37", "2.4.1", service);
            VersionInfo.Refresh();

            Assert.That(VersionInfo.FullBuildVersion, Is.EqualTo("2.4.1.37"));
            Assert.That(VersionInfo.BuildVersion, Is.EqualTo("2.4.1"));
            Assert.That(VersionInfo.ShortBuildVersion, Is.EqualTo("2.4"));
            Assert.That(VersionInfo.AndroidVersionCode, Is.EqualTo(20401));
            Assert.That(VersionInfo.BuildNumber, Is.EqualTo(37));
            Assert.That(VersionInfo.BuildService, Is.EqualTo(service));
            Assert.That(VersionInfo.IsBuiltWithJenkins, Is.EqualTo(jenkins));
            Assert.That(VersionInfo.IsBuiltWithCloudBuild, Is.EqualTo(cloudBuild));
            Assert.That(VersionInfo.GitCommitHash, Is.EqualTo("9f3c2a1"));
            Assert.That(VersionInfo.GitBranch, Is.EqualTo("release/2.4"));
            Assert.That(VersionInfo.ReleaseName, Is.EqualTo("Autumn"));
            Assert.That(VersionInfo.Revision, Is.EqualTo(1234));
            Assert.That(VersionInfo.BuildDate, Is.EqualTo(new DateTime(2025, 12, 11, 12, 0, 0, DateTimeKind.Utc)));
        }

        [Test]
        public void FallsBackToApplicationVersionWithoutAsset()
        {
            // Loading an asset first fills every value, so the second Refresh, after the file is
            // removed, has to reset them rather than keep the old ones.
            WriteAsset("2.4.1.37", "2.4.1", VersionInfo.JenkinsServiceName);
            VersionInfo.Refresh();
            RemoveAsset();
            VersionInfo.Refresh();

            Assert.That(VersionInfo.FullBuildVersion, Is.EqualTo(Application.version));
            Assert.That(VersionInfo.BuildVersion, Is.EqualTo(Application.version));
            Assert.That(VersionInfo.ShortBuildVersion, Is.EqualTo(new Version(Application.version).ToString(2)));
            Assert.That(VersionInfo.AndroidVersionCode, Is.Zero);
            Assert.That(VersionInfo.BuildNumber, Is.Zero);
            Assert.That(VersionInfo.BuildService, Is.Empty);
            Assert.That(VersionInfo.IsBuiltWithJenkins, Is.False);
            Assert.That(VersionInfo.GitCommitHash, Is.Empty);
            Assert.That(VersionInfo.GitBranch, Is.Empty);
            Assert.That(VersionInfo.ReleaseName, Is.Empty);
            Assert.That(VersionInfo.Revision, Is.Zero);
            // Without an asset BuildDate is expected near the current UTC time, so it is checked
            // to within a minute rather than exactly.
            Assert.That(VersionInfo.BuildDate, Is.EqualTo(DateTime.UtcNow).Within(TimeSpan.FromMinutes(1)));
        }

        [Test]
        public void UnityVersionIsTheEngines()
        {
            Assert.That(VersionInfo.UnityVersion, Is.EqualTo(Application.unityVersion));
        }

        [TestCase("", "3.1.4", "3.1.4", "3.1.4", "3.1", TestName = "Empty full version takes the short one")]
        [TestCase("", "", "0.0.0.0", "0.0.0", "0.0", TestName = "Both empty give the zero version")]
        [TestCase("5.6.7.8", "", "5.6.7.8", "5.6.7", "5.6", TestName = "Empty short version is cut from the full one")]
        [TestCase("not.a.version", "", "not.a.version", "0.0.0", "0.0", TestName = "Unparsable version gives the zero version")]
        public void DerivesVersionsFromTheAsset(string full, string shortVersion,
            string expectedFull, string expectedBuild, string expectedShort)
        {
            WriteAsset(full, shortVersion);
            VersionInfo.Refresh();

            Assert.That(VersionInfo.FullBuildVersion, Is.EqualTo(expectedFull));
            Assert.That(VersionInfo.BuildVersion, Is.EqualTo(expectedBuild));
            Assert.That(VersionInfo.ShortBuildVersion, Is.EqualTo(expectedShort));
        }
    }
}
