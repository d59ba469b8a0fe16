/*
 * Expands macro tokens in path strings into folders that are fixed once, in the static
 * constructor, from the CAD application, the startup path and resource strings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Localization;
using Localization2;

namespace App.Config
{
  public static class PathMacros
  {
    private static Dictionary<String, String> _replace_values = new Dictionary<string, string>();

    static PathMacros()
    {
      String version = TFlex.Application.Version.Major.ToString();

      // Dictionary.Add throws on a repeated key, so two resource strings with equal text would
      // make the type fail to initialize.
      _replace_values.Add(ResourceStrings.CadProgDataFolder(), System.IO.Path.Combine(Application.StartupPath, ResourceStrings.ProgramDataFolder()));

      _replace_values.Add(ResourceStrings.UserProfile(), global::A.AppPaths.b);
      _replace_values.Add(ResourceStrings.CadRootFolder(), TFlex.Application.SystemPath);
      _replace_values.Add(ResourceStrings.ApplicationCompanyDataFolder(), ResourceStrings2.ResourceText129());
    }

    public static String ResolvePathMacros(String str)
    {
      String result = str;

      bool change = false;

      // Passes repeat while any key is found, so a value that itself contains another key is
      // expanded on the next pass; a null str throws at Contains.
      do
      {
        change = false;

        foreach (var item in _replace_values)
        {
          if (result.Contains(item.Key))
          {
            change = true;
            result = result.Replace(item.Key, item.Value);
          }
        }

      } while (change == true);

      return result;
    }
  }
}
