/*
 * Writes a setting only when it is absent or its stored value differs from the new one, with one
 * overload for value types and one for strings.
 */
using Valdano.CascadedSettings;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
  public static class TcSettingAccessBaseExtensions
  {
    public static void SetIfValueChanged<T>(this TiSettingsWritable settingsWritable, string settingsContext, T value, params string[] path) where T : struct
    {
      T? oldValue = null;

      // Note the argument order: HasSetting and Get take the path first, while Set takes the
      // context first and the path last.
      if (settingsWritable.HasSetting(path, settingsContext))
      {
        oldValue = settingsWritable.Get<T>(path, settingsContext);
      }

      if (!oldValue.HasValue || !oldValue.Value.Equals(value))
      {
        settingsWritable.Set<T>(settingsContext, value, path);
      }
    }

    public static void SetIfValueChanged(this TiSettingsWritable settingsWritable, string settingsContext, string value, params string[] path)
    {
      string oldValue = null;

      if (settingsWritable.HasSetting(path, settingsContext))
      {
        oldValue = settingsWritable.Get<string>(path, settingsContext);
      }

      // An absent setting is always written, even with a null value; a present one equal to the
      // new string is left untouched.
      if (oldValue == null || oldValue != value)
      {
        settingsWritable.Set<string>(settingsContext, value, path);
      }
    }
  }
}
