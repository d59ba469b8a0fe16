/*
 * Gives static, typed access to the images and strings of one embedded resource set. Each accessor
 * reads Manager, which builds a ResourceManager on first use and caches it in resourceMan. The
 * accessor then looks up a key name returned by a StringTable method and passes the shared
 * resourceCulture. Accessors declared to return Bitmap fetch with GetObject and cast the result,
 * while those declared to return string call GetString. Because resourceCulture is static and is
 * read on every lookup, setting Culture changes the result of all later calls on any thread, and
 * leaving it null lets ResourceManager use the thread's current UI culture.
 */
namespace App.BeamSpacing
{
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.Globalization;
  using System.Resources;
  
  /// <summary>
  /// The DebuggerNonUserCode attribute on this class marks its members as non-user code. With Just
  /// My Code enabled, a debugger steps over these accessors instead of stopping inside them.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public class UiResources {
    
    /// <summary>
    /// Cached manager shared by every accessor. It is null until Manager is first read, and the
    /// only assignment is guarded by a null check, so it is not replaced once a non-null value has
    /// been seen.
    /// </summary>
    private static global::System.Resources.ResourceManager resourceMan;
    
    /// <summary>
    /// Culture passed to every lookup. It stays null unless Culture is assigned, and a null value
    /// makes ResourceManager use the calling thread's CurrentUICulture.
    /// </summary>
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    /// <summary>
    /// The class holds no instance members. The internal constructor stops code in other assemblies
    /// from creating instances, while the static accessors stay public.
    /// </summary>
    internal UiResources() {
    }
    
    /// <summary>
    /// The EditorBrowsable Advanced setting can hide this property from ordinary member lists. The
    /// typed accessors below wrap it, so most lookups need not name raw keys.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager Manager {
      get {
        // The manager is created lazily on first use, not when the type loads. There is no lock,
        // so two threads racing here may each build one; both use the same base name and assembly,
        // and the later assignment is the one kept.
        if (object.ReferenceEquals(resourceMan, null)) {
          // The base name returned by StringTable.ResourceString071, together with this class's
          // assembly, tells ResourceManager which embedded resource set to open. The constructor
          // does not check that the set exists; if it is absent, the first lookup throws
          // MissingManifestResourceException.
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::Resources.BeamPanels.StringTable.ResourceString071(), typeof(UiResources).Assembly);
          // Assigning through a local means the field is only ever set to a fully constructed
          // manager.
          resourceMan = temp;
        }
        // After the first call this is a plain field read, so the construction cost is paid once.
        return resourceMan;
      }
    }
    
    /// <summary>
    /// Overrides the culture for all later lookups in this class. Because it is static, a value set
    /// on one thread also affects calls on every other thread.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture {
      get {
        // Returns null until a culture has been assigned.
        return resourceCulture;
      }
      set {
        // The new value takes effect on the next accessor call. Manager is not rebuilt, because
        // the culture is passed with each lookup rather than stored in the manager. Assigning null
        // restores the CurrentUICulture behaviour.
        resourceCulture = value;
      }
    }
    
    /// <summary>
    /// Key names come from StringTable methods numbered 71 above the accessor: here 1 + 71 gives
    /// ResourceString072, and ResourceImage176 at the end reads ResourceString247. Nothing computes
    /// this offset; each accessor names its key method directly.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage001() {
      // GetObject returns null when no entry matches the key. ResourceManager first tries the
      // requested culture, then its parent cultures, then the neutral set.
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString072(), resourceCulture);
      // Casting null to Bitmap yields null, so a missing image shows up later as a null reference.
      // An entry of another type throws InvalidCastException at this cast.
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString073 (2 + 71). Key matching is case-sensitive unless Manager.IgnoreCase
    /// is set, and nothing in this class sets it.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage002() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString073(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage003() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString074(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString075 (4 + 71). Each call goes back to the manager, because this class
    /// keeps no per-accessor cache of the returned object.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage004() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString075(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage005() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString076(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString077 (6 + 71). This is the last of the first run of six Bitmap getters,
    /// numbered 001 to 006.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage006() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString077(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// This is the first string accessor, with key ResourceString078 (7 + 71). GetString needs no
    /// cast, returns null for a missing key, and throws InvalidOperationException if the stored
    /// entry is not a string.
    /// </summary>
    public static string ResourceText007() {
      // If Culture names a culture with no matching satellite resources, the lookup falls back
      // through its parent cultures to the neutral set instead of failing.
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString078(), resourceCulture);
    }
    
    public static string ResourceText008() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString079(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString080 (9 + 71). The text lookup reads resourceCulture at call time, so
    /// changing Culture between two calls can return different strings.
    /// </summary>
    public static string ResourceText009() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString080(), resourceCulture);
    }
    
    /// <summary>
    /// Image and text accessors are interleaved, but the 71 offset holds across both kinds, so
    /// ResourceImage010 reads ResourceString081.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage010() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString081(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString082 (11 + 71). The result is null, not an empty string, when the key is
    /// absent from every culture in the fallback chain.
    /// </summary>
    public static string ResourceText011() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString082(), resourceCulture);
    }
    
    public static string ResourceText012() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString083(), resourceCulture);
    }
    
    /// <summary>
    /// Starts a run of ten Bitmap getters, ResourceImage013 to ResourceImage022, whose keys run
    /// from ResourceString084 to ResourceString093.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage013() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString084(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage014() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString085(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString086 (15 + 71). The returned Bitmap may be null, so callers that draw it
    /// or set it on a control need to handle that case.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage015() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString086(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage016() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString087(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage017() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString088(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString089 (18 + 71). An InvalidCastException here means the stored entry
    /// under this key is not a Bitmap.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage018() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString089(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage019() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString090(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage020() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString091(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage021() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString092(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString093 (22 + 71), which ends the run of ten Bitmap getters.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage022() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString093(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString094 (23 + 71). This text accessor falls between image accessors, but it
    /// uses the same manager and culture.
    /// </summary>
    public static string ResourceText023() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString094(), resourceCulture);
    }
    
    public static System.Drawing.Bitmap ResourceImage024() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString095(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString096 (25 + 71). If no resource set can be found for the neutral culture,
    /// this call throws MissingManifestResourceException instead of returning null.
    /// </summary>
    public static string ResourceText025() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString096(), resourceCulture);
    }
    
    public static System.Drawing.Bitmap ResourceImage026() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString097(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString098 (27 + 71). The key method is called on every lookup, so the name it
    /// returns is not cached in this class.
    /// </summary>
    public static string ResourceText027() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString098(), resourceCulture);
    }
    
    /// <summary>
    /// Starts five Bitmap getters, ResourceImage028 to ResourceImage032, with keys from
    /// ResourceString099 to ResourceString103.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage028() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString099(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage029() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString100(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString101 (30 + 71). From here on, every key method number has three digits
    /// above 100.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage030() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString101(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage031() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString102(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage032() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString103(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString104 (33 + 71). It uses GetString, so an image stored under this key
    /// would throw InvalidOperationException rather than being returned.
    /// </summary>
    public static string ResourceText033() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString104(), resourceCulture);
    }
    
    public static System.Drawing.Bitmap ResourceImage034() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString105(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Starts seven string accessors, ResourceText035 to ResourceText041, with keys from
    /// ResourceString106 to ResourceString112.
    /// </summary>
    public static string ResourceText035() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString106(), resourceCulture);
    }
    
    public static string ResourceText036() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString107(), resourceCulture);
    }
    
    public static string ResourceText037() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString108(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString109 (38 + 71). A culture assigned through Culture overrides the
    /// thread's UI culture for this lookup only while it stays set.
    /// </summary>
    public static string ResourceText038() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString109(), resourceCulture);
    }
    
    public static string ResourceText039() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString110(), resourceCulture);
    }
    
    public static string ResourceText040() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString111(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString112 (41 + 71), which closes the seven-string run.
    /// </summary>
    public static string ResourceText041() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString112(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString113 (42 + 71). Like every Bitmap getter here, it relies on the cast, so
    /// the key's entry must be a Bitmap or null.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage042() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString113(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage043() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString114(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static string ResourceText044() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString115(), resourceCulture);
    }
    
    /// <summary>
    /// Starts five Bitmap getters, ResourceImage045 to ResourceImage049, with keys from
    /// ResourceString116 to ResourceString120.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage045() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString116(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage046() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString117(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage047() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString118(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage048() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString119(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString120 (49 + 71), which ends the five-image run.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage049() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString120(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString121 (50 + 71). The first call to any accessor, this one included,
    /// triggers the one-time construction in Manager.
    /// </summary>
    public static string ResourceText050() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString121(), resourceCulture);
    }
    
    public static System.Drawing.Bitmap ResourceImage051() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString122(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage052() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString123(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Starts five string accessors, ResourceText053 to ResourceText057, with keys from
    /// ResourceString124 to ResourceString128.
    /// </summary>
    public static string ResourceText053() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString124(), resourceCulture);
    }
    
    public static string ResourceText054() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString125(), resourceCulture);
    }
    
    public static string ResourceText055() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString126(), resourceCulture);
    }
    
    public static string ResourceText056() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString127(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString128 (57 + 71), which ends that run.
    /// </summary>
    public static string ResourceText057() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString128(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString129 (58 + 71). A null Culture here means the image for the current UI
    /// culture is chosen, or the neutral one if none is localized.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage058() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString129(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage059() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString130(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static string ResourceText060() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString131(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString132 (61 + 71). This image getter sits between two text accessors, and
    /// the offset pattern is unaffected.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage061() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString132(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Starts six string accessors, ResourceText062 to ResourceText067, with keys from
    /// ResourceString133 to ResourceString138.
    /// </summary>
    public static string ResourceText062() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString133(), resourceCulture);
    }
    
    public static string ResourceText063() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString134(), resourceCulture);
    }
    
    public static string ResourceText064() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString135(), resourceCulture);
    }
    
    public static string ResourceText065() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString136(), resourceCulture);
    }
    
    public static string ResourceText066() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString137(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString138 (67 + 71), the last of those six.
    /// </summary>
    public static string ResourceText067() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString138(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString139 (68 + 71). If the entry is missing, null reaches the caller,
    /// because the cast does not throw on null.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage068() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString139(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Starts ten string accessors, ResourceText069 to ResourceText078, with keys from
    /// ResourceString140 to ResourceString149.
    /// </summary>
    public static string ResourceText069() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString140(), resourceCulture);
    }
    
    public static string ResourceText070() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString141(), resourceCulture);
    }
    
    public static string ResourceText071() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString142(), resourceCulture);
    }
    
    public static string ResourceText072() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString143(), resourceCulture);
    }
    
    public static string ResourceText073() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString144(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString145 (74 + 71). The result depends on the Culture value current at the
    /// moment of the call, not on its value when Manager was built.
    /// </summary>
    public static string ResourceText074() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString145(), resourceCulture);
    }
    
    public static string ResourceText075() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString146(), resourceCulture);
    }
    
    public static string ResourceText076() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString147(), resourceCulture);
    }
    
    public static string ResourceText077() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString148(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString149 (78 + 71), which ends the ten-string run.
    /// </summary>
    public static string ResourceText078() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString149(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString150 (79 + 71). This single image getter is followed by another run of
    /// text accessors.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage079() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString150(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Starts seven string accessors, ResourceText080 to ResourceText086, with keys from
    /// ResourceString151 to ResourceString157.
    /// </summary>
    public static string ResourceText080() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString151(), resourceCulture);
    }
    
    public static string ResourceText081() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString152(), resourceCulture);
    }
    
    public static string ResourceText082() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString153(), resourceCulture);
    }
    
    public static string ResourceText083() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString154(), resourceCulture);
    }
    
    public static string ResourceText084() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString155(), resourceCulture);
    }
    
    public static string ResourceText085() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString156(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString157 (86 + 71), the end of those seven.
    /// </summary>
    public static string ResourceText086() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString157(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString158 (87 + 71). A wrong entry type under this key throws
    /// InvalidCastException here rather than inside ResourceManager.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage087() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString158(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Starts six string accessors, ResourceText088 to ResourceText093, with keys from
    /// ResourceString159 to ResourceString164.
    /// </summary>
    public static string ResourceText088() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString159(), resourceCulture);
    }
    
    public static string ResourceText089() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString160(), resourceCulture);
    }
    
    public static string ResourceText090() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString161(), resourceCulture);
    }
    
    public static string ResourceText091() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString162(), resourceCulture);
    }
    
    public static string ResourceText092() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString163(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString164 (93 + 71).
    /// </summary>
    public static string ResourceText093() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString164(), resourceCulture);
    }
    
    /// <summary>
    /// Starts four Bitmap getters, ResourceImage094 to ResourceImage097, with keys from
    /// ResourceString165 to ResourceString168.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage094() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString165(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage095() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString166(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage096() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString167(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString168 (97 + 71), the last of those four.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage097() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString168(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString169 (98 + 71). A missing string comes back as null, so string
    /// operations on the result need a null check.
    /// </summary>
    public static string ResourceText098() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString169(), resourceCulture);
    }
    
    public static string ResourceText099() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString170(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString171 (100 + 71). The accessor number reaches three digits here, and the
    /// offset still holds.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage100() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString171(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage101() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString172(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Starts four string accessors, ResourceText102 to ResourceText105, with keys from
    /// ResourceString173 to ResourceString176.
    /// </summary>
    public static string ResourceText102() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString173(), resourceCulture);
    }
    
    public static string ResourceText103() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString174(), resourceCulture);
    }
    
    public static string ResourceText104() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString175(), resourceCulture);
    }
    
    public static string ResourceText105() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString176(), resourceCulture);
    }
    
    /// <summary>
    /// Starts three Bitmap getters, ResourceImage106 to ResourceImage108, with keys from
    /// ResourceString177 to ResourceString179.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage106() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString177(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage107() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString178(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage108() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString179(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static string ResourceText109() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString180(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString181 (110 + 71). It shares resourceCulture with the image getters on
    /// either side.
    /// </summary>
    public static string ResourceText110() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString181(), resourceCulture);
    }
    
    public static System.Drawing.Bitmap ResourceImage111() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString182(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage112() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString183(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Starts five string accessors, ResourceText113 to ResourceText117, with keys from
    /// ResourceString184 to ResourceString188.
    /// </summary>
    public static string ResourceText113() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString184(), resourceCulture);
    }
    
    public static string ResourceText114() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString185(), resourceCulture);
    }
    
    public static string ResourceText115() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString186(), resourceCulture);
    }
    
    public static string ResourceText116() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString187(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString188 (117 + 71), the end of that run.
    /// </summary>
    public static string ResourceText117() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString188(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString189 (118 + 71). This member is declared to return string and reads its
    /// entry with GetString, so callers receive text, and InvalidOperationException is thrown if
    /// the stored entry is not a string.
    /// </summary>
    public static string ResourceImage118() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString189(), resourceCulture);
    }
    
    /// <summary>
    /// Starts ten Bitmap getters, ResourceImage119 to ResourceImage128, with keys from
    /// ResourceString190 to ResourceString199.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage119() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString190(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage120() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString191(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage121() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString192(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage122() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString193(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString194 (123 + 71). Culture fallback applies to images as well as strings,
    /// so a culture-specific image replaces the neutral one only when a satellite provides it.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage123() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString194(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage124() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString195(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage125() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString196(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage126() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString197(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage127() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString198(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString199 (128 + 71), which ends the ten-image run.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage128() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString199(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString200 (129 + 71).
    /// </summary>
    public static string ResourceText129() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString200(), resourceCulture);
    }
    
    public static System.Drawing.Bitmap ResourceImage130() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString201(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString202 (131 + 71), the single text accessor just before a longer string
    /// run.
    /// </summary>
    public static string ResourceText131() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString202(), resourceCulture);
    }
    
    /// <summary>
    /// Starts thirteen string accessors, ResourceText132 to ResourceText144, with keys from
    /// ResourceString203 to ResourceString215.
    /// </summary>
    public static string ResourceText132() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString203(), resourceCulture);
    }
    
    public static string ResourceText133() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString204(), resourceCulture);
    }
    
    public static string ResourceText134() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString205(), resourceCulture);
    }
    
    public static string ResourceText135() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString206(), resourceCulture);
    }
    
    public static string ResourceText136() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString207(), resourceCulture);
    }
    
    public static string ResourceText137() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString208(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString209 (138 + 71). A missing key yields null here, not an exception, as
    /// long as the resource set itself was found.
    /// </summary>
    public static string ResourceText138() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString209(), resourceCulture);
    }
    
    public static string ResourceText139() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString210(), resourceCulture);
    }
    
    public static string ResourceText140() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString211(), resourceCulture);
    }
    
    public static string ResourceText141() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString212(), resourceCulture);
    }
    
    public static string ResourceText142() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString213(), resourceCulture);
    }
    
    public static string ResourceText143() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString214(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString215 (144 + 71), which ends the thirteen-string run.
    /// </summary>
    public static string ResourceText144() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString215(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString216 (145 + 71). This member is declared to return Bitmap and reads with
    /// GetObject followed by a cast, so callers receive an image or null, and an entry of another
    /// type throws InvalidCastException.
    /// </summary>
    public static System.Drawing.Bitmap ResourceText145() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString216(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString217 (146 + 71). This is one of two string accessors between the Bitmap
    /// member above and the image run below.
    /// </summary>
    public static string ResourceText146() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString217(), resourceCulture);
    }
    
    public static string ResourceText147() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString218(), resourceCulture);
    }
    
    /// <summary>
    /// Starts sixteen Bitmap getters, ResourceImage148 to ResourceImage163, with keys from
    /// ResourceString219 to ResourceString234.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage148() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString219(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage149() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString220(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage150() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString221(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage151() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString222(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage152() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString223(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString224 (153 + 71). Each of these getters repeats the full lookup, so code
    /// calling one in a loop queries the manager every time.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage153() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString224(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage154() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString225(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage155() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString226(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage156() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString227(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage157() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString228(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString229 (158 + 71). If an entry under this key is missing, the null result
    /// passes straight to the caller, because the cast does not throw on null.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage158() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString229(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage159() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString230(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage160() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString231(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage161() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString232(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static System.Drawing.Bitmap ResourceImage162() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString233(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString234 (163 + 71), which ends the sixteen-image run.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage163() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString234(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Starts six string accessors, ResourceText164 to ResourceText169, with keys from
    /// ResourceString235 to ResourceString240.
    /// </summary>
    public static string ResourceText164() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString235(), resourceCulture);
    }
    
    public static string ResourceText165() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString236(), resourceCulture);
    }
    
    public static string ResourceText166() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString237(), resourceCulture);
    }
    
    public static string ResourceText167() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString238(), resourceCulture);
    }
    
    public static string ResourceText168() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString239(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString240 (169 + 71), the end of that run.
    /// </summary>
    public static string ResourceText169() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString240(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString241 (170 + 71). From here to the end, image and text accessors
    /// alternate one by one.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage170() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString241(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static string ResourceText171() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString242(), resourceCulture);
    }
    
    public static System.Drawing.Bitmap ResourceImage172() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString243(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    /// <summary>
    /// Key is ResourceString244 (173 + 71). Like every text accessor here, it passes
    /// resourceCulture, so Culture overrides apply to it as well.
    /// </summary>
    public static string ResourceText173() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString244(), resourceCulture);
    }
    
    public static System.Drawing.Bitmap ResourceImage174() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString245(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
    
    public static string ResourceText175() {
      return Manager.GetString(global::Resources.BeamPanels.StringTable.ResourceString246(), resourceCulture);
    }
    
    /// <summary>
    /// Key is ResourceString247 (176 + 71). This is the last accessor, and its key number is the
    /// highest StringTable method referenced in this class.
    /// </summary>
    public static System.Drawing.Bitmap ResourceImage176() {
      object obj = Manager.GetObject(global::Resources.BeamPanels.StringTable.ResourceString247(), resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
  }
}
