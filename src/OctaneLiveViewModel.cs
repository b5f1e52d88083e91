/*
 * Exposes live account state to WPF bindings: the license and password come from the application's
 * stored settings, the statistics flag is passed through to Preferences, and ErrorMessage notifies
 * listeners of changes through NotificationObject.
 */
using System;
using OctaneUIVM;
using System.Windows.Input;
using System.Windows.Controls;
using OctaneUI.Properties;

namespace OctaneUI
{
  internal class OctaneLiveViewModel : NotificationObject
  {
    
    private String _errorMessage;
    public String ErrorMessage
    {
      get
      {
        return _errorMessage;
      }

      set
      {
        // Change notification fires only when the new message differs, so assigning the same text
        // twice raises no event.
        if (_errorMessage != value)
        {
          _errorMessage = value;
          RaisePropertyChanged("ErrorMessage");
        }
      }
    }

    private ICommand _activateCommand;
    private ICommand _deactivateCommand;

    public OctaneLiveViewModel()
    {
      _activateCommand = new SimpleCommand(obj =>
      {
      });
      _deactivateCommand = new SimpleCommand(obj =>
      {
      });

      
      // Read once at construction, so later changes to the stored setting are not reflected in
      // this property.
      PluginLicense = OctaneUI.Properties.Settings.Default.LiveAccount;
    }

    public bool IsActivated
    {
      get { return true; }
    }
    
    public bool IsOffline
    {
      get { return false; }
    }

    public bool AllowStatisticsCollection
    {
      get
      {
        return Preferences.AllowStatisticsCollection;
      }
      set
      {
        Preferences.AllowStatisticsCollection = value;
      }
    }

    public bool HasCredentials
    {
      get { return OctaneUI.Properties.Settings.Default.Activated; }
    }
    
    public string PluginLicense { get; set; }

    private PasswordBox _passwordBox;
    public PasswordBox PasswordBox
    {
      get
      {
        // Created on the first get and then cached, so every later caller gets the same control,
        // already filled with the stored password.
        if (_passwordBox == null)
        {
          _passwordBox = new PasswordBox();
          _passwordBox.Password = OctaneUI.Properties.Settings.Default.LivePassword;
        }
        return _passwordBox;
      }
    }

    public ICommand ActivateCommand
    {
      get
      {
        return _activateCommand;
      }
    }

    public ICommand DeactivateCommand
    {
      get
      {
        return _deactivateCommand;
      }
    }
  }
}
