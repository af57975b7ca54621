/*
 * Turns command-line arguments of the form -Path=Value into a settings tree. The constructor
 * collects each matching argument into a path-to-value dictionary. ReadSettings then splits each
 * path on dots and builds nested complex settings down to the last fragment, which becomes a
 * simple setting holding the value. Writing does nothing.
 */
using Valdano.CascadedSettings.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Valdano.CascadedSettings.Sources
{
    public class TcCommandLineSource : TiSettingsSource
    {
        /// <summary>
        /// Regular expression used for command-line parsing.
        /// Format of command lines is "-<SettingName>=<Value>"
        /// Evaluates: pathfragment1.pathfragment2 = value
        /// </summary>
        private static readonly Regex sRegEx = new Regex("-(?<Path>[A-Za-z0-9\\-_\\.]+)=(?<Value>.*)",
                RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);

        /// <summary>
        /// Keys are the dotted paths as typed. A path given twice makes Dictionary.Add throw
        /// ArgumentException in the constructor.
        /// </summary>
        private readonly Dictionary<String, String> mCommandlineSettings;

        public TcCommandLineSource()
            : this(Environment.GetCommandLineArgs())
        { }

        public TcCommandLineSource(String[] args)
        {
            mCommandlineSettings = new Dictionary<String, String>();
            //NOTE: "Where" call removes first command-line argument becuase it actually doesn't match the regular expression since it's the start of the process.
            foreach (var matchGroups in args.Select(commandLineArg => sRegEx.Matches(commandLineArg)).Where(matches => matches.Count > 0).Select(matches => matches[0].Groups))
            {
                // The pattern is not anchored, so the first '-' followed by path characters and
                // '=' anywhere in the argument starts the match; Value is everything after that
                // '=' up to a line break, and may be empty.
                var section = matchGroups["Path"].Value;
                var value = matchGroups["Value"].Value;
                mCommandlineSettings.Add(section, value);
            }
        }

        public TcSettingsRoot ReadSettings()
        {
            TcSettingsRoot root = new TcSettingsRoot();

            foreach (var setting in mCommandlineSettings)
            {
                // Example: "Db.Server.Port" splits into Db, Server and Port, and Db is found among
                // the root's children or added as a complex setting.
                var pathFragments = setting.Key.Split('.');
                var currentSetting = root.Children.FirstOrDefault(c => c.Name == pathFragments[0]);

                if (currentSetting == null)
                {
                    currentSetting = new TcComplexSetting(pathFragments[0]);
                    root.Children.Add(currentSetting);
                }

                // Tracks the parent of currentSetting, so the last fragment can be swapped out of
                // it after the walk.
                TiHasChildren previousParent = root;

                foreach (var pathFragment in pathFragments.Skip(1))
                {
                    // If a fragment lands on a simple setting, the remaining fragments are skipped
                    // and that simple setting is the one replaced below.
                    if (currentSetting is TiHasChildren parent)
                    {
                        previousParent = parent;

                        var candidate = parent.Children.SingleOrDefault(c => c.Name == pathFragment);

                        if (candidate != null)
                        {
                            currentSetting = candidate;
                        }
                        else
                        {
                            currentSetting = new TcComplexSetting(pathFragment);
                            parent.Children.Add(currentSetting);
                        }
                    }
                }

                // The node at the path is removed and a simple setting carrying the value is
                // appended to the parent's list, whether the node was just created or was an
                // existing complex setting with children.
                previousParent.Children.Remove(currentSetting);
                previousParent.Children.Add(new TcSimpleSetting(currentSetting.Name, setting.Value));
            }

            return root;
        }

        public void WriteSettings(TcSettingsRoot settings)
        {
            // Writing command lines has no meaning.
        }
    }
}
