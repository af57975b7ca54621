/*
 * Version of four integer parts that orders itself against other package versions. Against another
 * TcFourPartVersion the parts are compared left to right and the first difference decides; against
 * a TcSemanticVersion it converts itself into a semantic version and lets that type do the
 * comparison. Display and string forms are the plain dotted numbers.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System;
  using System.Globalization;

  /// <summary>
  /// Representation of a version consisting of four parts (e.g. 12.1.0.123-myPreReleaseBranch).
  /// </summary>
  /// <remarks>
  /// This kind of version is mainly used for legacy implementations not following
  /// <a href="http://semver.org/"></a>Semantic Versioning 2.0.
  /// </remarks>
  internal class TcFourPartVersion : TcPackageVersion
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TcFourPartVersion"/> class.
    /// </summary>
    /// <param name="major">The number of the first part (this part is mandatory).</param>
    /// <param name="minor">The number of the second part (this part is mandatory).</param>
    /// <param name="build">The number of the third part (this part is mandatory).</param>
    /// <param name="revision">The number of the fourth part (this part is mandatory).</param>
    public TcFourPartVersion(int major, int minor, int build, int revision)
    {
      // No range checks; negative parts are stored as given.
      Major = major;
      Minor = minor;
      Build = build;
      Revision = revision;
    }

    /// <summary>
    /// Returns the major (i.e. first) part (e.g. 12 in 12.1.0.123-myPreReleaseBranch).
    /// </summary>
    public int Major { get; }

    /// <summary>
    /// Returns the minor (i.e. second) part (e.g. 1 in 12.1.0.123-myPreReleaseBranch).
    /// </summary>
    public int Minor { get; }

    /// <summary>
    /// Returns the build (i.e. third) part (e.g. 0 in 12.1.0.123-myPreReleaseBranch).
    /// </summary>
    public int Build { get; }

    /// <summary>
    /// Returns the revision (i.e. fourth) part (e.g. 123 in 12.1.0.123-myPreReleaseBranch).
    /// </summary>
    public int Revision { get; }

    /// <inheritdoc />
    public override int CompareTo(TcPackageVersion otherVersion)
    {
      // Routes through the object overload so the same type checks apply to both entry points.
      return CompareTo((object)otherVersion);
    }

    /// <inheritdoc />
    public override string ToDisplayString()
    {
      return ToString();
    }

    /// <inheritdoc />
    public override string ToString()
    {
      return string.Format("{0}.{1}.{2}.{3}", Major, Minor, Build, Revision);
    }

    /// <summary>
    /// Compares this object with another version.
    /// </summary>
    /// <param name="otherVersion">The other version.</param>
    /// <returns>
    /// Less than 0 if this version is lesser than the other one,
    /// 0 if both versions are equal and
    /// greater than 0 if this version is greater than the other one or the other object is no supported version.
    /// </returns>
    public override int CompareTo(object otherVersion)
    {
      // Compare numbered versions to semantic versions.
      var otherSemanticVersion = otherVersion as TcSemanticVersion;
      if (otherSemanticVersion != null)
      {
        // Major, Minor and Build map directly, and an empty string plus the revision as
        // invariant-culture text fill the last two arguments, so the outcome follows
        // TcSemanticVersion's ordering of those.
        var thisSemanticVersion = new TcSemanticVersion(Major, Minor, Build, string.Empty, Revision.ToString(CultureInfo.InvariantCulture));
        return thisSemanticVersion.CompareTo(otherSemanticVersion);
      }

      // Compare numbered versions to numbered versions.
      var other = otherVersion as TcFourPartVersion;
      if (other != null)
      {
        if (Major != other.Major)
        {
          return Major.CompareTo(other.Major);
        }

        if (Minor != other.Minor)
        {
          return Minor.CompareTo(other.Minor);
        }

        if (Build != other.Build)
        {
          return Build.CompareTo(other.Build);
        }

        if (Revision != other.Revision)
        {
          return Revision.CompareTo(other.Revision);
        }

        return 0;
      }

      // Null and any other type land here, so this version sorts after them.
      return 1;
    }
  }
}
