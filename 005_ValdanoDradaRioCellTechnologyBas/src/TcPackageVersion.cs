/*
 * Parses package version strings into comparable version objects. Parse first tries a semantic
 * pattern (major with optional minor, patch, pre-release tag and build metadata) and only then a
 * dotted four-part pattern, throwing FormatException when neither matches. A string can also be
 * converted implicitly, which goes through Parse. The subclasses do the comparing:
 * TcSemanticVersion turns a four-part version into a semantic one before comparing, and the
 * IsGreaterThan helpers only test the sign of CompareTo.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    public abstract class TcPackageVersion : IComparable, IComparable<TcPackageVersion>
    {
        public abstract int CompareTo(object otherVersion);
        public abstract int CompareTo(TcPackageVersion otherVersion);
        public abstract string ToDisplayString();

        public static TcPackageVersion Parse(string versionString)
        {
            if (TryParseSemantic(versionString, out TcSemanticVersion version))
            {
                return version;
            }
            if (TryParseFourPart(versionString, out TcFourPartVersion fourPartVersion))
            {
                return fourPartVersion;
            }
            // For example, "1.2.3.4.5" or "v1.2" match neither pattern and end here.
            throw new FormatException($"Uif package version cannot be parsed from '{versionString}'");
        }

        /// <summary>
        /// Lets a string be passed where a TcPackageVersion is expected; an unparsable string
        /// throws FormatException at the conversion.
        /// </summary>
        public static implicit operator TcPackageVersion(string value)
        {
            return Parse(value);
        }

        public bool IsGreaterThan(TcPackageVersion other)
        {
            return CompareTo(other) > 0;
        }

        public bool IsGreaterThanOrEqualTo(TcPackageVersion other)
        {
            return CompareTo(other) >= 0;
        }

        private static bool TryParseSemantic(string versionString, out TcSemanticVersion version)
        {
            // For Semantic Version string format see: http://semver.org/
            const string semanticVersionPattern = @"^(?<major>[0-9]+)(\.(?<minor>[0-9]+))?(\.(?<patch>[0-9]+))?(-(?<preReleaseTag>[0-9A-Za-z-\.]+))?(\+(?<buildMeta>[0-9A-Za-z-\.]+))?$";
            var match = Regex.Match(versionString, semanticVersionPattern);
            if (!match.Success)
            {
                version = null;
                return false;
            }

            int major = int.Parse(match.Groups["major"].Value);
            Group minorGroup = match.Groups["minor"];
            // A missing minor or patch defaults to 0, so "2" parses as 2.0.0 and "2.5" as 2.5.0.
            int minor = minorGroup.Success ? int.Parse(minorGroup.Value) : 0;
            Group patchGroup = match.Groups["patch"];
            int patch = patchGroup.Success ? int.Parse(patchGroup.Value) : 0;
            // Groups that did not match give an empty string, not null, for the pre-release tag
            // and build metadata.
            string preRelease = match.Groups["preReleaseTag"].Value;
            string buildMeta = match.Groups["buildMeta"].Value;
            version = new TcSemanticVersion(major, minor, patch, preRelease, buildMeta);
            return true;
        }

        private static bool TryParseFourPart(string versionString, out TcFourPartVersion version)
        {
            const string fourPartVersionPattern = @"^(?<major>[0-9]+)(\.(?<minor>[0-9]+))?(\.(?<build>[0-9]+))?(\.(?<revision>[0-9]+))?$";
            var match = Regex.Match(versionString, fourPartVersionPattern);
            if (!match.Success)
            {
                version = null;
                return false;
            }

            int major = int.Parse(match.Groups["major"].Value);
            int minor = int.Parse(match.Groups["minor"].Value);
            int build = int.Parse(match.Groups["build"].Value);
            int revision = int.Parse(match.Groups["revision"].Value);
            version = new TcFourPartVersion(major, minor, build, revision);
            return true;
        }
    }

    // For Semantic Version string format see: http://semver.org/
    class TcSemanticVersion : TcPackageVersion
    {
        public TcSemanticVersion(int major) : this(major, 0, 0, null, null)
        {
        }

        public TcSemanticVersion(int major, int minor) : this(major, minor, 0, null, null)
        {
        }

        public TcSemanticVersion(int major, int minor, int patch, string preReleaseTag = null, string buildMetadata = null)
        {
            Major = major;
            Minor = minor;
            Patch = patch;
            PreReleaseTag = preReleaseTag;
            BuildMetadata = buildMetadata;
        }

        public int Major { get; }

        public int Minor { get; }

        public int Patch { get; }

        public string PreReleaseTag { get; }

        public string BuildMetadata { get; }

        public override int CompareTo(object otherVersion)
        {
            var fourPartVersion = otherVersion as TcFourPartVersion;
            if (fourPartVersion != null)
            {
                otherVersion = new TcSemanticVersion(fourPartVersion.Major,
                                                     fourPartVersion.Minor,
                                                     fourPartVersion.Build,
                                                     string.Empty,
                                                     fourPartVersion.Revision.ToString(CultureInfo.InvariantCulture));
            }

            // A null argument, or any type other than the two version classes, fails this cast and
            // the method returns 1.
            var semanticVersion = otherVersion as TcSemanticVersion;
            if (semanticVersion != null)
            {
                // Numeric parts are compared in the order major, minor, patch, and the first
                // difference decides.
                if (Major != semanticVersion.Major)
                {
                    return Major.CompareTo(semanticVersion.Major);
                }
                if (Minor != semanticVersion.Minor)
                {
                    return Minor.CompareTo(semanticVersion.Minor);
                }
                if (Patch != semanticVersion.Patch)
                {
                    return Patch.CompareTo(semanticVersion.Patch);
                }
                if (!string.IsNullOrEmpty(PreReleaseTag))
                {
                    if (!string.IsNullOrEmpty(semanticVersion.PreReleaseTag))
                    {
                        // Pre-release tags are split at dots and compared subtag by subtag. Two
                        // numeric subtags compare as numbers, a numeric subtag sorts below a
                        // non-numeric one, and two non-numeric subtags compare ordinally; for
                        // example, alpha.2 < alpha.10 and 1 < beta.
                        string[] preReleaseSubTags = PreReleaseTag.Split('.');
                        string[] otherPreReleaseSubTags = semanticVersion.PreReleaseTag.Split('.');
                        int subTagCount = preReleaseSubTags.Length;
                        int otherSubTagCount = otherPreReleaseSubTags.Length;
                        int minSubTagCount = Math.Min(subTagCount, otherSubTagCount);
                        for (int tagIndex = 0; tagIndex < minSubTagCount; ++tagIndex)
                        {
                            string preReleaseSubTag = preReleaseSubTags[tagIndex];
                            string otherPreReleaseSubTag = otherPreReleaseSubTags[tagIndex];
                            if (int.TryParse(preReleaseSubTag, out int preReleaseNumericSubTag))
                            {
                                if (!int.TryParse(otherPreReleaseSubTag, out int otherPreReleaseNumericSubTag))
                                {
                                    return -1;
                                }
                                if (preReleaseNumericSubTag != otherPreReleaseNumericSubTag)
                                {
                                    return preReleaseNumericSubTag.CompareTo(otherPreReleaseNumericSubTag);
                                }
                            }
                            else if (int.TryParse(otherPreReleaseSubTag, out _))
                            {
                                return 1;
                            }
                            else if (preReleaseSubTag != otherPreReleaseSubTag)
                            {
                                return string.Compare(preReleaseSubTag, otherPreReleaseSubTag, StringComparison.Ordinal);
                            }
                        }
                        // When we get here and all subtags are equal we assume that the semantic version with the least subtags is the lesser one
                        if (subTagCount != otherSubTagCount)
                        {
                            // For example, alpha < alpha.1, since all shared subtags are equal and
                            // the first tag has fewer.
                            return subTagCount.CompareTo(otherSubTagCount);
                        }
                    }
                    else
                    {
                        // A version with a pre-release tag sorts below the same version without
                        // one, e.g. 1.0.0-rc.1 < 1.0.0.
                        return -1;
                    }
                }
                else if (!string.IsNullOrEmpty(semanticVersion.PreReleaseTag))
                {
                    return 1;
                }
                // Equal numbers and equal or both absent pre-release tags give 0; build metadata
                // never affects the result.
                return 0;
            }
            // OtherVersion is a completely different type... we arbitrarily sort it last
            return 1;
        }

        public override int CompareTo(TcPackageVersion otherVersion)
        {
            return CompareTo((object)otherVersion);
        }

        public override string ToString()
        {
            // ToString includes build metadata and ToDisplayString omits it, e.g. "1.2.3-beta+exp"
            // versus "1.2.3-beta".
            return ToString(false);
        }

        public override string ToDisplayString()
        {
            return ToString(true);
        }

        private string ToString(bool excludeMetadata)
        {
            // Always prints three numeric parts, so a version parsed from "2" prints as "2.0.0".
            string output = string.Join(".", Major, Minor, Patch);

            if (!string.IsNullOrEmpty(PreReleaseTag))
            {
                output = $"{output}-{PreReleaseTag}";
            }

            if (!string.IsNullOrEmpty(BuildMetadata) && !excludeMetadata)
            {
                output = $"{output}+{BuildMetadata}";
            }

            return output;
        }
    }
}
