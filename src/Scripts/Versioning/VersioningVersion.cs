using System;

namespace Versioning
{
    /// <summary>
    /// Versioning versioning data. Since this is a separate package, it's useful to know
    /// what version is being used at any point.
    /// </summary>
    public static class VersioningVersion
    {
        /// <summary>
        /// Semantic versioning number for the Versioning package.
        /// 
        /// Must be the exact same as `DllVersionString`, except with different data format type.
        /// </summary>
        public const string VersionString = "1.3.2";

        /// <summary>
        /// A duplicate of the VersionString, but without string data type. This is here
        /// because version numbers stored in resources (such as DLLs) cannot be read at runtime, but 
        /// also need to be kept seperate from the first VersionString instance since it has a different data type.
        /// Consts are a nice target for CI scripts, since they can basically just find two string values with some formatting
        /// and just use Regex to replace it.
        /// </summary>
        internal const string DllVersionString = "1.0.0";

        /// <summary>
        /// Semantic version object created from the version string.
        /// </summary>
        public static readonly Version Version = new Version(VersionString);
    }
}
