/*
 * Holds Git build metadata as compile-time constants: dirty state, branch, commit identifiers,
 * commit count and tag, plus version parts. Warning 1591 is disabled so these public members need
 * no XML doc comments.
 */
#pragma warning disable 1591

internal class ThisAssembly
{
    public class Git
    {
        public const bool IsDirty = true;
        public const string IsDirtyString = "true";
        public const string RepositoryUrl = "https://github.com/BraleFen/ASCOM.DSLR";
        public const string Branch = "master";
        public const string Commit = "37ab963";
        public const string Sha = "37ab9633adf40ae6ffa2ca2ac6d03ef4ee5098aa";
        public const string CommitDate = "2022-04-03T13:05:13-04:00";
        public const string Commits = "318";
        /// <summary>
        /// Tag joins BaseTag 0.5.0, the commit count 318 and "g" plus the short Commit 37ab963.
        /// </summary>
        public const string Tag = "0.5.0-318-g37ab963";
        public const string BaseTag = "0.5.0";

        public class BaseVersion
        {
            public const string Major =  "0";
            public const string Minor =  "5";
            public const string Patch =  "0";
        }

        public class SemVer
        {
            public const string Major =  "0";
            public const string Minor =  "5";
            /// <summary>
            /// Major and Minor match BaseVersion, but Patch takes the commit count 318 instead of
            /// 0.
            /// </summary>
            public const string Patch =  "318";
            public const string Label =  "";
            public const string DashLabel =  "";
            public const string Source = "Tag";
        }
    }
}
