using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using Localization;

namespace FaceDecoration
{
  [GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
  [DebuggerNonUserCode]
  internal class TrimResources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal TrimResources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
          resourceMan = new global::RodConnections.PlaceholderResourceManager(StringPool.LookupString1(), typeof(TrimResources).Assembly);
        return resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get => resourceCulture;
      set => resourceCulture = value;
    }

    internal static string GetTitleText() => ResourceManager.GetString(StringPool.LookupString2(), resourceCulture);

    internal static string GetCaptionText() => ResourceManager.GetString(StringPool.LookupString3(), resourceCulture);

    internal static Bitmap GetIconLarge() => (Bitmap) ResourceManager.GetObject(StringPool.LookupString4(), resourceCulture);

    internal static Bitmap GetIconSmall() => (Bitmap) ResourceManager.GetObject(StringPool.LookupString5(), resourceCulture);

    internal static string GetDescriptionText() => ResourceManager.GetString(StringPool.LookupString6(), resourceCulture);

    internal static string GetHintText() => ResourceManager.GetString(StringPool.LookupString7(), resourceCulture);

    internal static string GetNameText() => ResourceManager.GetString(StringPool.LookupString8(), resourceCulture);

    internal static string GetLabelText() => ResourceManager.GetString(StringPool.LookupString9(), resourceCulture);

    internal static string GetErrorText() => ResourceManager.GetString(StringPool.LookupString10(), resourceCulture);

    internal static string GetWarningText() => ResourceManager.GetString(StringPool.LookupString11(), resourceCulture);

    internal static Bitmap GetImageLarge() => (Bitmap) ResourceManager.GetObject(StringPool.LookupString12(), resourceCulture);

    internal static Bitmap GetImageSmall() => (Bitmap) ResourceManager.GetObject(StringPool.LookupString13(), resourceCulture);

    internal static string GetHeaderText() => ResourceManager.GetString(StringPool.LookupString14(), resourceCulture);

    internal static string GetFooterText() => ResourceManager.GetString(StringPool.LookupString15(), resourceCulture);

    internal static string GetMessageText() => ResourceManager.GetString(StringPool.LookupString16(), resourceCulture);

    internal static Bitmap GetBannerImage() => (Bitmap) ResourceManager.GetObject(StringPool.LookupString17(), resourceCulture);
  }
}
