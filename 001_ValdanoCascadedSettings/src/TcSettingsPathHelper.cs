using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Valdano.CascadedSettings
{
    /// <summary>
    ///     Helper class to determine where the default CascadedSettings source file should be stored.
    /// </summary>
    /// <code>
    /// // get paths from path fragments ...
    /// var helper = new TcSettingsPathHelper("Valdano.CascadedSettings", "config", "settings.config.xml");
    /// 
    /// // create a settings manager that has a default, user and machine scope ...
    /// // pseudo-code
    /// var manager = ChainSetup(
    ///    (Source: new XmlSource(helper.GetDefaultSettingPath()), Context: TcContexts.Default),
    ///    (Source: new XmlSource(helper.GetUserSettingPath()), Context: TcContexts.User),
    ///    (Source: new XmlSource(helper.GetMachineSettingPath()), Context: TcContexts.Machine)
    /// );
    /// // ensures that the user folder and the machine folder are created ...
    /// manager.Save();
    /// </code>
    public class TcSettingsPathHelper
    {
        /// <summary>
        /// All fragments build the user and machine paths; only the last one, the file name, builds
        /// the default path.
        /// </summary>
        private readonly string[] mPathFragments;

        /// <summary>
        ///     Constructor
        /// </summary>
        public TcSettingsPathHelper(params string[] pathFragments)
        {
            // The array is stored without copying, and an empty array makes GetDefaultSettingPath
            // throw on Last().
            mPathFragments = pathFragments;
        }

        /// <summary>
        ///     Gets a path of the following form: $callingAssemblyFolder/person.config.xml
        /// </summary>
        public string GetDefaultSettingPath()
        {
            // Uses the assembly that calls this method, so a call made through a wrapper resolves
            // to the wrapper's folder.
            var assemblyLocation = Path.GetDirectoryName(
                new Uri(Assembly.GetCallingAssembly().CodeBase).LocalPath);

            // Only the file name is used here, so ("Valdano.CascadedSettings", "config",
            // "settings.config.xml") gives "<assembly folder>\settings.config.xml".
            return Path.Combine(assemblyLocation, mPathFragments.Last());
        }

        /// <summary>
        ///     Gets a path of the following form: %commonApplicationData%/configuration/person.config.xml
        /// </summary>
        public string GetMachineSettingPath()
        {
            // Common application data is shared by every user of the machine.
            return FromRoot(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        ///     Gets a path of the following form: %applicationData%/configuration/person.config.xml
        /// </summary>
        public string GetUserSettingPath()
        {
            // Application data is separate for each Windows user.
            return FromRoot(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
        }

        /// <summary>
        ///     Gets a path of the following form: $root/configuration/person.config.xml
        /// </summary>
        public string FromRoot(string root)
        {
            // The root is placed first so Path.Combine nests the fragments under it; a rooted
            // fragment would discard everything before it.
            var fragments = new List<string> { root };
            fragments.AddRange(mPathFragments);

            return Path.Combine(fragments.ToArray());
        }
    }
}
