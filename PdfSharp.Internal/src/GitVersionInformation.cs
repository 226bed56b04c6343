/*
 * Holds build version details as public static string literals with no logic. The class is
 * internal, so only code in this assembly reads it, such as PdfSharpGitVersionInformation, which
 * copies a subset into public fields when that type initializes. The fields are not readonly, so a
 * later assignment here would not reach values already copied.
 */
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Code coverage tools skip this class because it holds only constant data.
/// </summary>
[ExcludeFromCodeCoverage]
internal static class GitVersionInformation
{
  public static string Major = "6";
  public static string Minor = "5";
  public static string Patch = "0";
  /// <summary>
  /// Empty pre-release fields make SemVer, FullSemVer and the NuGet versions equal MajorMinorPatch
  /// with no suffix, as in "6.5.0".
  /// </summary>
  public static string PreReleaseTag = "";
  public static string PreReleaseTagWithDash = "";
  public static string PreReleaseLabel = "";
  public static string PreReleaseLabelWithDash = "";
  public static string PreReleaseNumber = "";
  public static string WeightedPreReleaseNumber = "60000";
  public static string BuildMetaData = "";
  public static string BuildMetaDataPadded = "";
  public static string FullBuildMetaData = "Branch.release-6.5.0.Sha.9c879a4019d8e624873d803a494f845ccfac42ee";
  public static string MajorMinorPatch = "6.5.0";
  public static string SemVer = "6.5.0";
  public static string LegacySemVer = "6.5.0";
  public static string LegacySemVerPadded = "6.5.0";
  /// <summary>
  /// The assembly version is MajorMinorPatch with a fourth ".0" part.
  /// </summary>
  public static string AssemblySemVer = "6.5.0.0";
  public static string AssemblySemFileVer = "6.5.0.7955";
  public static string FullSemVer = "6.5.0";
  public static string InformationalVersion = "6.5.0";
  public static string BranchName = "release/6.5.0";
  public static string EscapedBranchName = "release-6-5-0";
  public static string Sha = "9c879a4019d8e624873d803a494f845ccfac42ee";
  public static string ShortSha = "9c879a4";
  public static string NuGetVersionV2 = "6.5.0";
  public static string NuGetVersion = "6.5.0";
  public static string NuGetPreReleaseTagV2 = "";
  public static string NuGetPreReleaseTag = "";
  public static string VersionSourceSha = "9c879a4019d8e624873d803a494f845ccfac42ee";
  public static string CommitsSinceVersionSource = "0";
  /// <summary>
  /// This is CommitsSinceVersionSource left-padded with zeros to four digits, so "0" becomes
  /// "0000".
  /// </summary>
  public static string CommitsSinceVersionSourcePadded = "0000";
  public static string UncommittedChanges = "0";
  public static string CommitDate = "2026-10-14";
}
