namespace PdfSharp.Internal
{
  /// <summary>
  /// Details of the git version information.
  /// </summary>
  public static class PdfSharpGitVersionInformation
  {
    /// <summary>
    /// Major version.
    /// </summary>
    public static string Major = GitVersionInformation.Major;

    /// <summary>
    /// Minor version.
    /// </summary>
    public static string Minor = GitVersionInformation.Minor;

    /// <summary>
    /// Patch version.
    /// </summary>
    public static string Patch = GitVersionInformation.Patch;

    /// <summary>
    /// Pre-release label.
    /// </summary>
    public static string PreReleaseLabel = GitVersionInformation.PreReleaseLabel;

    /// <summary>
    /// Major.Minor.Patch version.
    /// </summary>
    public static string MajorMinorPatch = GitVersionInformation.MajorMinorPatch;

    /// <summary>
    /// SemVer version.
    /// </summary>
    public static string SemVer = GitVersionInformation.SemVer;

    /// <summary>
    /// Informational version.
    /// </summary>
    public static string InformationalVersion = GitVersionInformation.InformationalVersion;

    /// <summary>
    /// Branch name.
    /// </summary>
    public static string BranchName = GitVersionInformation.BranchName;

    /// <summary>
    /// Commit date.
    /// </summary>
    public static string CommitDate = GitVersionInformation.CommitDate;
  }
}
