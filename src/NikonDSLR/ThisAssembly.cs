#pragma warning disable 1591

internal partial class ThisAssembly
{
    public partial class Git
    {
        /// <summary>
        /// IsDirty and IsDirtyString carry the same fact, once as a bool and once as text.
        /// </summary>
        public const bool IsDirty = true;
        public const string IsDirtyString = "true";
        public const string RepositoryUrl = "https://git.example/sample/camera-driver";
        public const string Branch = "master";
        public const string Commit = "37ab963";
        public const string Sha = "37ab9633adf40ae6ffa2ca2ac6d03ef4ee5098aa";
        public const string CommitDate = "2022-04-03T13:05:13-04:00";
        public const string Commits = "318";
        public const string Tag = "0.5.0-318-g37ab963";
        public const string BaseTag = "0.5.0";
    
        public partial class BaseVersion
        {
          /// <summary>
          /// These three parts split BaseTag, so 0.5.0 becomes Major 0, Minor 5, Patch 0.
          /// </summary>
          public const string Major = "0";
          public const string Minor = "5";
          public const string Patch = "0";
        }
        public partial class SemVer
        {
          public const string Major = "0";
          public const string Minor = "5";
          /// <summary>
          /// Unlike BaseVersion.Patch, this patch value matches Commits, so the version reads
          /// 0.5.318.
          /// </summary>
          public const string Patch = "318";
          public const string Label = "";
          public const string DashLabel = "";
          public const string Source = "Tag";
        }
    }
}

#pragma warning restore 1591
