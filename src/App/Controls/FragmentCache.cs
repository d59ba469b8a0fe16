/*
 * Keeps a static, string-keyed cache of 3D fragments built from model files, shared by every
 * caller. AddFragment builds a fragment once per key, fixes it by an LCS, regenerates it and
 * applies the document's changes, then stores the fragment and its file link. GetFragment does not
 * hand back the stored fragment; it builds a new, regenerated, visible one from the link kept
 * under the key.
 */
using System.Collections.Generic;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using Localization2;

namespace App.Controls
{
  public class FragmentCache
  {
    private static Dictionary<string, Fragment3D> fragments = new Dictionary<string, Fragment3D>();
    /// <summary>
    /// Holds the link from the latest AddFragment; GetFragment only requires it to be non-null
    /// before reading the per-key link.
    /// </summary>
    private static FileLink fileLink;
    private static Dictionary<string, FileLink> fileLinks = new Dictionary<string, FileLink>();
    public static Fragment3D CurrentFragment;

    public static bool IsCached(string key)
    {
      if (FragmentCache.fragments != null)
      {
        if (FragmentCache.fragments.ContainsKey(key))
          return true;
      }
      return false;
    }

    public static void AddFragment(string key, string fileName, Document document, LCS lcs)
    {
      // An existing key is left untouched, so the first file and LCS given for a key stay in
      // effect.
      if (!FragmentCache.fragments.ContainsKey(key))
      {
        // The file link is kept per key, so GetFragment builds from the file added under that key.
        FragmentCache.fileLink = new FileLink(document, fileName);
        Fragment3D fragment = new Fragment3D(FragmentCache.fileLink);
        if ((object) fragment != null)
        {
          (fragment as Object3D).VisibleInScene = true;
          (fragment as Object3D).Auxiliary = false;
          fragment.Fixed = true;
          fragment.FixByFragmentLCS(Localization2.ResourceStrings.yW(), lcs);
          (fragment as ModelObject).Regenerate(true);
          document.ApplyChanges(true);
          FragmentCache.fragments.Add(key, fragment);
          FragmentCache.fileLinks[key] = FragmentCache.fileLink;
        }
      }
    }

    public static void RemoveFragment(string key)
    {
      if (!FragmentCache.fragments.ContainsKey(key))
        return;
      // The link stays in fileLinks, but GetFragment then returns null because its fragments check
      // comes first.
      FragmentCache.fragments.Remove(key);
    }

    public static Fragment3D GetFragment(string key)
    {
      if (!FragmentCache.fragments.ContainsKey(key) || FragmentCache.fileLink == null || FragmentCache.fragments[key] == null)
        return (Fragment3D) null;
      Fragment3D fragment = new Fragment3D(FragmentCache.fileLinks[key]);
      if ((object) fragment != null)
      {
        (fragment as ModelObject).Regenerate(true);
        (fragment as Object3D).VisibleInScene = true;
      }
      return fragment;
    }
  }
}
