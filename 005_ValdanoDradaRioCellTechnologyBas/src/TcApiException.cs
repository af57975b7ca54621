/*
 * Defines a sealed, serializable exception type with the three usual exception constructors, plus
 * three fixed key strings that callers read through static properties; the class itself stores
 * nothing under those keys and adds no state beyond what Exception already carries.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System;

  /// <summary>
  /// Customer facing Exception
  /// </summary>
  [Serializable()]
  public sealed class TcApiException : Exception
  {
    /// <summary>
    /// Private constants back the static properties below, so each key text is defined in one place
    /// and changing it here changes what every caller reading the property receives.
    /// </summary>
    private const String API_EXCEPTION_INFO_KEY = "ApiExceptionInfoKey";
    private const String API_NC_LINES_KEY = "ApiNcLinesKey";
    private const String API_CURRENT_NC_LINE_KEY = "ApiCurrentNcLineKey";

    /// <summary>
    /// Default constructor
    /// </summary>
    public TcApiException()
    {
    }

    /// <summary>
    /// information as string constructor
    /// </summary>
    /// <param name="message"> the information </param>
    public TcApiException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// information as string, inner exception constructor
    /// </summary>
    /// <param name="message"> the information </param>
    /// <param name="innerException"> the inner exception </param>
    public TcApiException(string message, System.Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// property that returns the Exception information
    /// </summary>
    public static string ApiExceptionInfoKey
    {
      // Static, so a key can be read without creating an exception instance.
      get
      {
        return TcApiException.API_EXCEPTION_INFO_KEY;
      }
    }

    /// <summary>
    /// property that returns the nc lines
    /// </summary>
    public static string ApiNcLinesKey
    {
      get
      {
        return TcApiException.API_NC_LINES_KEY;
      }
    }

    /// <summary>
    /// Gets the API current nc line key.
    /// </summary>
    /// <value><c>The API current nc line key.</c></value>
    public static string ApiCurrentNcLineKey
    {
      get
      {
        return TcApiException.API_CURRENT_NC_LINE_KEY;
      }
    }
  }
}
