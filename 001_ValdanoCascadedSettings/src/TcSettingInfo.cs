namespace Valdano.CascadedSettings
{
    /// <summary>
    ///     Information about a settings element
    /// </summary>
    public class TcSettingInfo
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public TcSettingInfo(string path, string value, string context)
        {
            // Plain holder with no validation; any of path, value or context may be null.
            Path = path;
            Value = value;
            Context = context;
        }

        /// <summary>The path of the element, with dots delimiting the path fragments</summary>
        public string Path { get; }

        /// <summary> Resolved value of the element</summary>
        public string Value { get; }

        /// <summary> The context the element belongs to</summary>
        public string Context { get; }

        /// <summary> Stringified representation of the type</summary>
        public override string ToString()
        {
            // For example "Ui.Theme=Dark (User)" for path "Ui.Theme", value "Dark" and context
            // "User".
            return $"{Path}={Value} ({Context})";
        }
    }
}
