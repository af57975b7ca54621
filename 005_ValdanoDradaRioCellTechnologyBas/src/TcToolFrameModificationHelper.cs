using System;
using Valdano.DradaRio.Cell.TechnologyBase.Properties;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
  /// <summary>
  /// Provides convenience functionality for working with the <see cref="TeToolFrameModificationTypes"/>> and tool frame modifications of a <see cref="TcCombinedTransformable"/>.<br />
  /// It is intended for this functionality to be used across multiple cell types.<br />
  /// </summary>
  public class TcToolFrameModificationHelper
  {
    /// <summary>
    /// Converts a TcCombinedTransformable string OperationAxisName-Property to a more type-safe TeToolFrameModificationTypes enum.
    /// </summary>
    /// <param name="axisName">The axis name which should be converted.</param>
    /// <param name="isNegative">Whether or not the operation is in the negative direction.</param>
    /// <returns>The corresponding TeToolFrameModificationTypes</returns>
    public static TeToolFrameModificationTypes ConvertAxisNameToType(string axisName, bool isNegative)
    {
      if (isNegative)
      {
        switch (axisName)
        {
          case nameof(Resources.A): //"A"
            return TeToolFrameModificationTypes.A_MINUS;
          case nameof(Resources.B): //"B"
            return TeToolFrameModificationTypes.B_MINUS;
          case nameof(Resources.C): //"C"
            return TeToolFrameModificationTypes.C_MINUS;
          case nameof(Resources.X): //"X"
            return TeToolFrameModificationTypes.X_MINUS;
          case nameof(Resources.Y): //"Y"
            return TeToolFrameModificationTypes.Y_MINUS;
          case nameof(Resources.Z): //"Z"
            return TeToolFrameModificationTypes.Z_MINUS;
          default:
            // Null or unknown names throw rather than map to a default type.
            throw new InvalidOperationException("Axis name is unknown: " + axisName);
        }
      }
      else
      {
        switch (axisName)
        {
          case nameof(Resources.A): //"A"
            return TeToolFrameModificationTypes.A_PLUS;
          case nameof(Resources.B): //"B"
            return TeToolFrameModificationTypes.B_PLUS;
          case nameof(Resources.C): //"C"
            return TeToolFrameModificationTypes.C_PLUS;
          case nameof(Resources.X): //"X"
            return TeToolFrameModificationTypes.X_PLUS;
          case nameof(Resources.Y): //"Y"
            return TeToolFrameModificationTypes.Y_PLUS;
          case nameof(Resources.Z): //"Z"
            return TeToolFrameModificationTypes.Z_PLUS;
          default:
            throw new InvalidOperationException("Axis name is unknown: " + axisName);
        }
      }
    }

    /// <summary>
    /// Converts a TcCombinedTransformable TeToolFrameModificationTypes to a tuple holding the string and the string representation of isNegative.
    /// </summary>
    /// <param name="type">The tooframe modification type which should be converted.</param>
    /// <returns>The corresponding TeToolFrameModificationTypes</returns>
    public static Tuple<string, bool> ConvertTypeToAxisName(TeToolFrameModificationTypes type)
    {
      switch (type)
      {
        case TeToolFrameModificationTypes.X_PLUS:
          return Tuple.Create(nameof(Resources.X), false); //"X"
        case TeToolFrameModificationTypes.X_MINUS:
          return Tuple.Create(nameof(Resources.X), true); //"X"
        case TeToolFrameModificationTypes.Y_PLUS:
          return Tuple.Create(nameof(Resources.Y), false); //"Y"
        case TeToolFrameModificationTypes.Y_MINUS:
          return Tuple.Create(nameof(Resources.Y), true); //"Y"
        case TeToolFrameModificationTypes.Z_PLUS:
          return Tuple.Create(nameof(Resources.Z), false); //"Z"
        case TeToolFrameModificationTypes.Z_MINUS:
          return Tuple.Create(nameof(Resources.Z), true); //"Z"
        case TeToolFrameModificationTypes.A_PLUS:
          return Tuple.Create(nameof(Resources.A), false); //"A"
        case TeToolFrameModificationTypes.A_MINUS:
          return Tuple.Create(nameof(Resources.A), true); //"A"
        case TeToolFrameModificationTypes.B_PLUS:
          return Tuple.Create(nameof(Resources.B), false); //"B"
        case TeToolFrameModificationTypes.B_MINUS:
          return Tuple.Create(nameof(Resources.B), true); //"B"
        case TeToolFrameModificationTypes.C_PLUS:
          return Tuple.Create(nameof(Resources.C), false); //"C"
        case TeToolFrameModificationTypes.C_MINUS:
          return Tuple.Create(nameof(Resources.C), true); //"C"
        default:
          // Enum values without a case, including undefined casts, throw.
          throw new ArgumentOutOfRangeException(nameof(type), type, null);
      }
    }
  }
}
