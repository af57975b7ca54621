/*
 * Holds the user's choice of cutting and welding, checked against the module licenses, and writes
 * it to the settings layers. CheckLicensesAndSettings, which Create runs, refreshes the licenses
 * and derives the selection from the User layer and the licenses. It also marks missing licenses
 * and writes the result to the Volatile layer. The Select and Deselect methods then change the
 * choice in memory and refuse changes the licenses do not allow. SaveToSettings writes the choice
 * to both the User and Volatile layers.
 */
using System;
using Valdano.CascadedSettings;

namespace Valdano.DradaRio.Cell.TechnologyBase.Licensing
{
    /// <summary>
    /// This Class is meant to be mutable and is used for creating new Settings. If a machine is licensed for cutting, you can change it to weldings or to cutting and welding, if you have a second license.
    /// </summary>
    /// <remarks>
    /// If you need thread safety, do a deep copy of this object before changing it. 
    /// </remarks>
    public class TcTechnologySelector
    {
        private readonly TcModuleLicenses mModuleLicenses;
        private readonly TiSettingsWritable mSettings;

        public bool CuttingSelected { get; private set; }

        public bool WeldingSelected { get; private set; }

        public bool CuttingLicenseMissing { get; private set; }

        public bool WeldingLicenseMissing { get; private set; }

        /// <summary>
        /// Deselecting cutting needs a welding license, because DeselectCutting falls back to
        /// welding, and selecting it needs a cutting license.
        /// </summary>
        public bool CuttingChangeAllowed
        {
            get
            {
                if (CuttingSelected)
                {
                    return mModuleLicenses.WeldingLicensed;
                }
                return mModuleLicenses.CuttingLicensed;
            }
        }

        /// <summary>
        /// Mirrors CuttingChangeAllowed, with the roles of the two licenses swapped.
        /// </summary>
        public bool WeldingChangeAllowed
        {
            get
            {
                if (WeldingSelected)
                {
                    return mModuleLicenses.CuttingLicensed;
                }
                return mModuleLicenses.WeldingLicensed;
            }
        }

        public static TcTechnologySelector Create(TcModuleLicenses moduleLicenses, TiSettingsWritable settings)
        {
            var selector = new TcTechnologySelector(moduleLicenses, settings);
            selector.CheckLicensesAndSettings();
            return selector;
        }

        /// <summary>
        /// A technology whose license was marked missing is skipped in both layers, so its stored
        /// values are not overwritten.
        /// </summary>
        public void SaveToSettings()
        {
            if (!CuttingLicenseMissing)
            {
                mSettings.SetIsCuttingEnabled(CuttingSelected, "User");
                mSettings.SetIsCuttingEnabled(CuttingSelected, "Volatile");
            }
            if (!WeldingLicenseMissing)
            {
                mSettings.SetIsWeldingEnabled(WeldingSelected, "User");
                mSettings.SetIsWeldingEnabled(WeldingSelected, "Volatile");
            }
        }

        /// <summary>
        /// Throws InvalidOperationException without a cutting license; selecting cutting never
        /// changes the welding choice.
        /// </summary>
        public void SelectCutting()
        {
            if (!mModuleLicenses.CuttingLicensed)
            {
                throw new InvalidOperationException();
            }
            CuttingSelected = true;
        }

        /// <summary>
        /// Needs a welding license and selects welding when it is not already selected, so one
        /// technology stays selected. The inner SelectWelding cannot throw, because its license was
        /// just checked.
        /// </summary>
        public void DeselectCutting()
        {
            if (!mModuleLicenses.WeldingLicensed)
            {
                throw new InvalidOperationException();
            }
            CuttingSelected = false;
            if (!WeldingSelected)
            {
                SelectWelding();
            }
        }

        /// <summary>
        /// Same rule as DeselectCutting with the roles swapped: the fallback is cutting, so a
        /// cutting license is needed.
        /// </summary>
        public void DeselectWelding()
        {
            if (!mModuleLicenses.CuttingLicensed)
            {
                throw new InvalidOperationException();
            }
            WeldingSelected = false;
            if (!CuttingSelected)
            {
                SelectCutting();
            }
        }

        public void SelectWelding()
        {
            if (!mModuleLicenses.WeldingLicensed)
            {
                throw new InvalidOperationException();
            }
            WeldingSelected = true;
        }


        private TcTechnologySelector(TcModuleLicenses moduleLicenses, TiSettingsWritable settings)
        {
            mModuleLicenses = moduleLicenses;
            mSettings = settings;
        }

        public void CheckLicensesAndSettings()
        {
            // A stored User value for either technology counts as an existing choice; without one,
            // every licensed technology is selected.
            bool hasTechnologySettings = mSettings.HasIsCuttingEnabled("User") || mSettings.HasIsWeldingEnabled("User");
            bool isCuttingEnabled = mSettings.GetIsCuttingEnabled("User");
            bool isWeldingEnabled = mSettings.GetIsWeldingEnabled("User");
            // The licenses are refreshed before they are read, so the selection reflects the
            // helper's current answers.
            mModuleLicenses.CheckLicenses();

            // Amounts to: licensed and (no stored choice, or cutting enabled in User).
            CuttingSelected = ((hasTechnologySettings && isCuttingEnabled && mModuleLicenses.CuttingLicensed) ||
                              (!hasTechnologySettings && mModuleLicenses.CuttingLicensed));

            WeldingSelected = ((hasTechnologySettings && isWeldingEnabled && mModuleLicenses.WeldingLicensed) ||
                               (!hasTechnologySettings && mModuleLicenses.WeldingLicensed));

            // A license counts as missing when User enables the technology without a license, or
            // when there is no stored choice and no license. In both cases Volatile gets false.
            if (isCuttingEnabled && !mModuleLicenses.CuttingLicensed || (!hasTechnologySettings && !mModuleLicenses.CuttingLicensed))
            {
                mSettings.SetIsCuttingEnabled(false, "Volatile");
                CuttingLicenseMissing = true;
            }
            else
            {
                mSettings.SetIsCuttingEnabled(CuttingSelected, "Volatile");
            }


            // Example: with no stored choice, cutting licensed and welding not, cutting is
            // selected and written true to Volatile. Welding stays unselected, is written false
            // and is marked missing, so SaveToSettings later writes only cutting.
            if (isWeldingEnabled && !mModuleLicenses.WeldingLicensed || (!hasTechnologySettings && !mModuleLicenses.WeldingLicensed))
            {
                mSettings.SetIsWeldingEnabled(false, "Volatile");
                WeldingLicenseMissing = true;
            }
            else
            {
                mSettings.SetIsWeldingEnabled(WeldingSelected, "Volatile");
            }
        }
    }
}
