/*
 * Decides whether beta features are on for the current user: the settings must hold both the
 * enable flag and a stored key, the flag must be true, a credential must exist under the fixed
 * application name, and the stored key must match the one calculated for that credential's user
 * name. It also watches the settings and raises ReevaluationRequired when either of the two
 * relevant entries changes, so listeners can ask GetIsEnabled again.
 */
namespace Valdano.DradaRio.Cell.TechnologyBase
{
  using Credentials;

  using Valdano.CascadedSettings;

  using System;

  public class TcBetaMode : TiBetaMode
  {
    /// <inheritdoc/>
    public event EventHandler ReevaluationRequired = (_,__) => {};
    
    /// <summary> Holds a reference to the required settings. </summary>
    private readonly TiSettings mSettings;

    /// <summary> Holds a reference to the BetaKeyService. </summary>
    private readonly TcBetaKeyService mBetaKeyService;

    /// <summary> Constructor. </summary>
    /// <param name="settings"> The settings.</param>
    public TcBetaMode(TiSettings settings)
    {
      mSettings = settings;
      // From construction on, every settings change reaches OnSettingsChanged.
      mSettings.SettingsChanged += OnSettingsChanged;
      mBetaKeyService = new TcBetaKeyService(mSettings);
    }

    /// <inheritdoc/>
    public bool GetIsEnabled()
    {
      // Both entries must exist before the flag is read; a missing entry yields false without
      // touching the credential store.
      if (mSettings.HasSetting("Features", "BetaKeyEnabled") && mSettings.HasSetting("Features", "BetaKey"))
      {
        if (mSettings.GetFeatureFlag("BetaKeyEnabled", false))
        {
          var credential = TcCredentialManager.ReadCredential(APPLICATION_NAME);
          if (credential != null)
          {
            var userName = credential.UserName;
            return mBetaKeyService.CheckStoredBetaKey(userName);
          }
        }
      }

      return false;
    }

    /// <inheritdoc/>
    public bool IsBetaKeyValid(string betaKey)
    {
      // Unlike GetIsEnabled, the candidate key is checked without looking at the enable flag; no
      // credential means false.
      var credential = TcCredentialManager.ReadCredential(APPLICATION_NAME);
      if (credential != null)
      {
        var userName = credential.UserName;
        return mBetaKeyService.CheckBetaKey(userName, betaKey);
      }

      return false;
    }

    /// <summary>
    /// Names the credential both checks read the user name from.
    /// </summary>
    private const string APPLICATION_NAME = "DradaRio Cell Updater";

    /// <summary> Triggers a reevaluation when the relevant settings were changed. </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The event <see cref="TcSettingsChangedEventArgs"/> instance containing the event data.</param>
    private void OnSettingsChanged(object sender, TcSettingsChangedEventArgs e)
    {
      var path = e.Path;
      // Paths are compared as exact dotted section.key strings; every other change is ignored.
      if (path == "Features.BetaKeyEnabled" || path == "Features.BetaKey")
      {
        // The event starts with an empty handler, so raising it does nothing harmful when no
        // listener is attached.
        ReevaluationRequired?.Invoke(this, EventArgs.Empty);
      }
    }
  }
}
