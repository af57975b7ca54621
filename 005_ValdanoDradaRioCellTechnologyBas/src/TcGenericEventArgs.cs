/*
 * Event argument that carries one value of any type, plus a non-generic helper whose Create method
 * lets type inference supply the type argument.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using System;

  /// <summary>
  /// EventArgs class that contains generic value inside. This class is suitable for events that don't require
  /// a special purpose EventArgs class.
  /// </summary>
  /// <typeparam name="T">
  ///   The type of the value.
  /// </typeparam>
  /// <seealso cref="T:System.EventArgs" />
  public class TcGenericEventArgs<T> : EventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TcGenericEventArgs{T}" /> class.
    /// </summary>
    public TcGenericEventArgs()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TcGenericEventArgs{T}" /> class.
    /// </summary>
    /// <param name="value">The value to encapsule.</param>
    public TcGenericEventArgs(T value)
    {
      // Value has a public setter and every handler gets the same instance, so a change made by
      // one handler is seen by the later ones and by the raiser.
      this.Value = value;
    }

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    /// <value>
    /// The value.
    /// </value>
    public T Value { get; set; }
  }

  /// <summary>
  /// Factory class to simplify the word <see cref="TcGenericEventArgs{T}" />.  Because of type
  /// inference, the add-in developer doesn't need to redeclare the T all the time.
  /// </summary>
  public class TcGenericEventArgs
  {
    /// <summary>
    /// Creates the specified value.
    /// </summary>
    /// <typeparam name="T">The type of the value</typeparam>
    /// <param name="value">The value to encapsule.</param>
    /// <returns>
    /// The newly created <see cref="TcGenericEventArgs{T}" /> object.
    /// </returns>
    public static TcGenericEventArgs<T> Create<T>(T value)
    {
      // E.g. Create(true) infers T as bool and returns a TcGenericEventArgs<bool> holding true.
      return new TcGenericEventArgs<T>(value);
    }
  }
}
