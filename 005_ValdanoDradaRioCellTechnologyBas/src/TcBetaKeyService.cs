/*
 * Derives a per-user key by hashing the user name together with the current year, and compares a
 * given key or the key stored in the settings against it.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using Credentials;

  using Valdano.CascadedSettings;

  using System;
  using System.Text;
  using System.Security.Cryptography;

  /// <summary> Validates and generates beta keys. </summary>
  public class TcBetaKeyService
  {
    /// <summary> Holds a reference to the required settings. </summary>
    private readonly TiSettings mSettings;

    /// <summary> Constructor.</summary>
    /// <param name="settings"> The settings.</param>
    public TcBetaKeyService(TiSettings settings)
    {
      mSettings = settings;
    }

    /// <summary> Checks whether the beta key stored in the settings matches the calculated one. </summary>
    /// <param name="userName"> Name of the user.</param>
    /// <returns> <c>True</c> if the beta key matches, otherwise <c>false</c>. </returns>
    public bool CheckStoredBetaKey(string userName)
    {
      // Reads the stored key through the settings' GetBetaKey and delegates to CheckBetaKey.
      return CheckBetaKey(userName, mSettings.GetBetaKey());
    }

    /// <summary> Checks whether the provided beta key matches the calculated one. </summary>
    /// <param name="userName"> Name of the user.</param>
    /// <param name="betaKey"> The beta key.</param>
    /// <returns> <c>True</c> if the beta key matches, otherwise <c>false</c>. </returns>
    public bool CheckBetaKey(string userName, string  betaKey)
    {
      var currentKey = CalculateKey(userName);
      // The comparison is ordinal and case-sensitive, so a key typed in lower-case hex does not
      // match; a null betaKey throws here because Equals is called on it.
      return betaKey.Equals(currentKey);
    }

    /// <summary> Calculates the beta key from the specified user name and the current year. </summary>
    /// <param name="userName"> Name of the user.</param>
    /// <returns> The calculated beta key. </returns>
    public static string CalculateKey(string userName)
    {
      // Uses the local clock's year, so the expected key changes when the year changes and a key
      // from an earlier year stops matching.
      var currentYear = DateTime.Now.Year.ToString();
      var toBeHashed = userName + currentYear;
      // ASCII encoding turns every non-ASCII character of the user name into '?', so names
      // differing only in such characters give the same key.
      var rawHash = Encoding.ASCII.GetBytes(toBeHashed);
      MD5CryptoServiceProvider cryptoProvider = new MD5CryptoServiceProvider();

      cryptoProvider.Initialize();
      var result = cryptoProvider.ComputeHash(rawHash);

      // The 16-byte MD5 digest becomes 32 upper-case hex characters once BitConverter's dashes are
      // removed.
      return BitConverter.ToString(result).Replace("-", String.Empty).ToUpper();
    }
  }
}
