/*
 * Serves culture-dependent message text through parameterless static accessors, each of which asks
 * Localization2.ResourceStrings for a key and hands that key, together with the shared
 * resourceCulture, to ResourceManager.GetString. Data flows one way: caller, accessor, key method,
 * lookup, and back to the caller with the lookup's result unchanged. The only state the accessors
 * share is ResourceManager and resourceCulture, which are read again on every call, so changing
 * the culture changes what every accessor returns from its next call on. No accessor calls
 * another, so they can be called in any order.
 */
namespace Localization {
    public partial class ResourceStrings2 {
        
        /// <summary>
        /// C# evaluates arguments left to right, so Message001Key() runs first, resourceCulture is
        /// read second and GetString runs last; if the key method throws, no lookup happens.
        /// </summary>
        public static string Message001() {
            // No null or empty check sits between GetString and the return, so whatever the lookup
            // yields for this key and culture reaches the caller as is.
            return ResourceManager.GetString(Localization2.ResourceStrings.Message001Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message002 takes no arguments and formats nothing; if the stored text needs values
        /// inserted, the caller has to do that after the call returns.
        /// </summary>
        public static string Message002() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message002Key(), resourceCulture);
        }
        
        /// <summary>
        /// The key comes from calling Message003Key() on every call rather than from a stored
        /// field, so a change in what that method returns shows up on the next call to Message003.
        /// </summary>
        public static string Message003() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message003Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message004 must stay paired with Message004Key: pointing it at Message005Key would still
        /// compile and would quietly return the text meant for Message005.
        /// </summary>
        public static string Message004() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message004Key(), resourceCulture);
        }
        
        /// <summary>
        /// Because resourceCulture is read at call time, calling Message005, changing
        /// resourceCulture and calling Message005 again can return two different strings from the
        /// same accessor.
        /// </summary>
        public static string Message005() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message005Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message006 is static, so callers write ResourceStrings2.Message006() without creating an
        /// instance, and every caller goes through the same ResourceManager and resourceCulture.
        /// </summary>
        public static string Message006() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message006Key(), resourceCulture);
        }
        
        /// <summary>
        /// No try or catch wraps this lookup, so an exception from Message007Key or from GetString
        /// passes straight to whoever called Message007.
        /// </summary>
        public static string Message007() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message007Key(), resourceCulture);
        }
        
        /// <summary>
        /// .NET strings are immutable, so a caller holding the string from Message008 cannot change
        /// the text that a later call to Message008 returns.
        /// </summary>
        public static string Message008() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message008Key(), resourceCulture);
        }
        
        /// <summary>
        /// The three-digit padding keeps name order equal to number order: compared ordinally,
        /// Message009 sorts before Message010, whereas an unpadded Message9 would sort after
        /// Message10.
        /// </summary>
        public static string Message009() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message009Key(), resourceCulture);
        }
        
        /// <summary>
        /// Trace for Message010: Message010Key() gives the key, resourceCulture gives the culture,
        /// and GetString turns that pair into the string returned.
        /// </summary>
        public static string Message010() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message010Key(), resourceCulture);
        }
        
        /// <summary>
        /// The qualifier Localization2.ResourceStrings names the type that supplies keys;
        /// Localization.ResourceStrings2 only consumes those keys here.
        /// </summary>
        public static string Message011() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message011Key(), resourceCulture);
        }
        
        /// <summary>
        /// Nothing is remembered between calls, so two calls in a row to Message012 run
        /// Message012Key and GetString twice each.
        /// </summary>
        public static string Message012() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message012Key(), resourceCulture);
        }
        
        /// <summary>
        /// A new accessor in this pattern needs a matching key method on
        /// Localization2.ResourceStrings; until that method exists, the call to it does not
        /// compile.
        /// </summary>
        public static string Message013() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message013Key(), resourceCulture);
        }
        
        public static string Message014() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message014Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message015 is public and checks nothing before the lookup, so it can be called from any
        /// code that can see this class, at any time.
        /// </summary>
        public static string Message015() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message015Key(), resourceCulture);
        }
        
        public static string Message016() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message016Key(), resourceCulture);
        }
        
        public static string Message017() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message017Key(), resourceCulture);
        }
        
        public static string Message018() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message018Key(), resourceCulture);
        }
        
        public static string Message019() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message019Key(), resourceCulture);
        }
        
        public static string Message020() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message020Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message021 reads resourceCulture but never assigns it, so no accessor here changes the
        /// culture another accessor sees.
        /// </summary>
        public static string Message021() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message021Key(), resourceCulture);
        }
        
        public static string Message022() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message022Key(), resourceCulture);
        }
        
        public static string Message023() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message023Key(), resourceCulture);
        }
        
        public static string Message024() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message024Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message025 has no culture parameter, so the only way to steer its language is through
        /// resourceCulture, which steers every other accessor as well.
        /// </summary>
        public static string Message025() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message025Key(), resourceCulture);
        }
        
        public static string Message026() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message026Key(), resourceCulture);
        }
        
        /// <summary>
        /// If Message027Key returns a key that GetString does not know, the accessor adds no
        /// handling of its own; the caller gets whatever GetString does in that case.
        /// </summary>
        public static string Message027() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message027Key(), resourceCulture);
        }
        
        public static string Message028() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message028Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message029 and Message030 differ only in the digits, so copying one accessor to make
        /// another means changing the number in both the method name and the key method name.
        /// </summary>
        public static string Message029() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message029Key(), resourceCulture);
        }
        
        public static string Message030() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message030Key(), resourceCulture);
        }
        
        public static string Message031() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message031Key(), resourceCulture);
        }
        
        public static string Message032() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message032Key(), resourceCulture);
        }
        
        /// <summary>
        /// The key never lands in a local variable; to inspect it while debugging Message033, step
        /// into Message033Key.
        /// </summary>
        public static string Message033() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message033Key(), resourceCulture);
        }
        
        public static string Message034() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message034Key(), resourceCulture);
        }
        
        public static string Message035() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message035Key(), resourceCulture);
        }
        
        public static string Message036() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message036Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message037 takes no lock, so any coordination around changes to resourceCulture while it
        /// runs has to happen outside these accessors.
        /// </summary>
        public static string Message037() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message037Key(), resourceCulture);
        }
        
        public static string Message038() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message038Key(), resourceCulture);
        }
        
        /// <summary>
        /// Deleting Message039 removes only this accessor; Message039Key on the key type stays in
        /// place unless it is removed there too.
        /// </summary>
        public static string Message039() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message039Key(), resourceCulture);
        }
        
        public static string Message040() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message040Key(), resourceCulture);
        }
        
        public static string Message041() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message041Key(), resourceCulture);
        }
        
        public static string Message042() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message042Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message043 shows the argument order GetString receives here: the key first, the culture
        /// second.
        /// </summary>
        public static string Message043() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message043Key(), resourceCulture);
        }
        
        public static string Message044() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message044Key(), resourceCulture);
        }
        
        public static string Message045() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message045Key(), resourceCulture);
        }
        
        public static string Message046() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message046Key(), resourceCulture);
        }
        
        /// <summary>
        /// With no parameters and no branches, Message047 has one path, so a single call covers it
        /// fully in a test.
        /// </summary>
        public static string Message047() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message047Key(), resourceCulture);
        }
        
        public static string Message048() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message048Key(), resourceCulture);
        }
        
        /// <summary>
        /// A test that sets resourceCulture before calling Message049 controls the culture of this
        /// lookup, since resourceCulture is the only culture the accessor passes.
        /// </summary>
        public static string Message049() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message049Key(), resourceCulture);
        }
        
        public static string Message050() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message050Key(), resourceCulture);
        }
        
        public static string Message051() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message051Key(), resourceCulture);
        }
        
        public static string Message052() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message052Key(), resourceCulture);
        }
        
        /// <summary>
        /// Each call repeats the lookup, so reading Message053 in a tight loop runs Message053Key
        /// and GetString every time; holding the result in a local avoids that.
        /// </summary>
        public static string Message053() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message053Key(), resourceCulture);
        }
        
        public static string Message054() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message054Key(), resourceCulture);
        }
        
        /// <summary>
        /// The key comes from a method call, not a string literal, so a misspelled key cannot
        /// appear in Message055 itself; the key text lives only behind Message055Key.
        /// </summary>
        public static string Message055() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message055Key(), resourceCulture);
        }
        
        public static string Message056() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message056Key(), resourceCulture);
        }
        
        public static string Message057() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message057Key(), resourceCulture);
        }
        
        public static string Message058() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message058Key(), resourceCulture);
        }
        
        public static string Message059() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message059Key(), resourceCulture);
        }
        
        public static string Message060() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message060Key(), resourceCulture);
        }
        
        /// <summary>
        /// The accessor is public, so its name is part of what other code compiles against;
        /// renaming Message061 breaks every caller that uses it.
        /// </summary>
        public static string Message061() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message061Key(), resourceCulture);
        }
        
        public static string Message062() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message062Key(), resourceCulture);
        }
        
        public static string Message063() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message063Key(), resourceCulture);
        }
        
        public static string Message064() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message064Key(), resourceCulture);
        }
        
        /// <summary>
        /// If Message065Key itself changed resourceCulture, this lookup would already use the new
        /// value, because the culture is read after the key method returns.
        /// </summary>
        public static string Message065() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message065Key(), resourceCulture);
        }
        
        public static string Message066() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message066Key(), resourceCulture);
        }
        
        /// <summary>
        /// Calling Message067 before ResourceManager and resourceCulture are ready gives whatever
        /// GetString does with them at that moment; the accessor performs no readiness check.
        /// </summary>
        public static string Message067() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message067Key(), resourceCulture);
        }
        
        public static string Message068() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message068Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message069 keeps no per-call state in its body, so concurrent calls from several threads
        /// do not interfere with each other inside this method.
        /// </summary>
        public static string Message069() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message069Key(), resourceCulture);
        }
        
        public static string Message070() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message070Key(), resourceCulture);
        }
        
        /// <summary>
        /// A caller wanting one culture for several messages sets resourceCulture once before
        /// calling Message071 and the rest, since each accessor reads it separately.
        /// </summary>
        public static string Message071() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message071Key(), resourceCulture);
        }
        
        public static string Message072() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message072Key(), resourceCulture);
        }
        
        public static string Message073() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message073Key(), resourceCulture);
        }
        
        public static string Message074() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message074Key(), resourceCulture);
        }
        
        /// <summary>
        /// Keeping accessor and key numbers equal makes mismatches easy to spot: Message075 calling
        /// anything other than Message075Key stands out in a line-by-line read.
        /// </summary>
        public static string Message075() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message075Key(), resourceCulture);
        }
        
        public static string Message076() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message076Key(), resourceCulture);
        }
        
        public static string Message077() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message077Key(), resourceCulture);
        }
        
        public static string Message078() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message078Key(), resourceCulture);
        }
        
        /// <summary>
        /// Used twice in one expression, as in Message079() + Message079(), the accessor performs
        /// two separate lookups rather than one.
        /// </summary>
        public static string Message079() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message079Key(), resourceCulture);
        }
        
        public static string Message080() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message080Key(), resourceCulture);
        }
        
        public static string Message081() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message081Key(), resourceCulture);
        }
        
        public static string Message082() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message082Key(), resourceCulture);
        }
        
        public static string Message083() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message083Key(), resourceCulture);
        }
        
        public static string Message084() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message084Key(), resourceCulture);
        }
        
        public static string Message085() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message085Key(), resourceCulture);
        }
        
        public static string Message086() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message086Key(), resourceCulture);
        }
        
        public static string Message087() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message087Key(), resourceCulture);
        }
        
        public static string Message088() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message088Key(), resourceCulture);
        }
        
        public static string Message089() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message089Key(), resourceCulture);
        }
        
        public static string Message090() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message090Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message091 cannot return text for two cultures at once; a caller needing both has to
        /// change resourceCulture between two calls.
        /// </summary>
        public static string Message091() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message091Key(), resourceCulture);
        }
        
        public static string Message092() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message092Key(), resourceCulture);
        }
        
        public static string Message093() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message093Key(), resourceCulture);
        }
        
        public static string Message094() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message094Key(), resourceCulture);
        }
        
        /// <summary>
        /// Nothing in Message095 records which culture it used, so a caller that needs to know must
        /// read resourceCulture itself around the call.
        /// </summary>
        public static string Message095() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message095Key(), resourceCulture);
        }
        
        public static string Message096() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message096Key(), resourceCulture);
        }
        
        /// <summary>
        /// Transposed digits in the key call, such as Message097 calling Message079Key, would
        /// compile and return the wrong text, so digit order matters as much as the digits.
        /// </summary>
        public static string Message097() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message097Key(), resourceCulture);
        }
        
        public static string Message098() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message098Key(), resourceCulture);
        }
        
        /// <summary>
        /// Padding gives Message099 and Message100 the same name length of ten characters, so the
        /// move to three significant digits does not change the naming scheme.
        /// </summary>
        public static string Message099() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message099Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message100 follows the same key, culture and lookup steps as the accessors below it; the
        /// leading 1 changes nothing but the name.
        /// </summary>
        public static string Message100() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message100Key(), resourceCulture);
        }
        
        public static string Message101() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message101Key(), resourceCulture);
        }
        
        public static string Message102() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message102Key(), resourceCulture);
        }
        
        public static string Message103() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message103Key(), resourceCulture);
        }
        
        public static string Message104() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message104Key(), resourceCulture);
        }
        
        public static string Message105() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message105Key(), resourceCulture);
        }
        
        /// <summary>
        /// The two-argument GetString call is what makes resourceCulture take part in this lookup;
        /// Message106 chooses no culture by any other route.
        /// </summary>
        public static string Message106() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message106Key(), resourceCulture);
        }
        
        public static string Message107() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message107Key(), resourceCulture);
        }
        
        public static string Message108() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message108Key(), resourceCulture);
        }
        
        public static string Message109() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message109Key(), resourceCulture);
        }
        
        /// <summary>
        /// When Message110 returns unexpected text, the three things to check are the result of
        /// Message110Key, the value of resourceCulture, and what ResourceManager gives for that
        /// pair.
        /// </summary>
        public static string Message110() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message110Key(), resourceCulture);
        }
        
        public static string Message111() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message111Key(), resourceCulture);
        }
        
        public static string Message112() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message112Key(), resourceCulture);
        }
        
        public static string Message113() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message113Key(), resourceCulture);
        }
        
        /// <summary>
        /// The number is a name, not an index, so adding or removing other accessors never shifts
        /// which text Message114 returns.
        /// </summary>
        public static string Message114() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message114Key(), resourceCulture);
        }
        
        public static string Message115() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message115Key(), resourceCulture);
        }
        
        /// <summary>
        /// Since Message116 is a method and not a constant, its value cannot be used in attribute
        /// arguments or switch case labels, which need compile-time constants.
        /// </summary>
        public static string Message116() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message116Key(), resourceCulture);
        }
        
        public static string Message117() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message117Key(), resourceCulture);
        }
        
        public static string Message118() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message118Key(), resourceCulture);
        }
        
        public static string Message119() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message119Key(), resourceCulture);
        }
        
        public static string Message120() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message120Key(), resourceCulture);
        }
        
        public static string Message121() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message121Key(), resourceCulture);
        }
        
        public static string Message122() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message122Key(), resourceCulture);
        }
        
        public static string Message123() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message123Key(), resourceCulture);
        }
        
        public static string Message124() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message124Key(), resourceCulture);
        }
        
        public static string Message125() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message125Key(), resourceCulture);
        }
        
        public static string Message126() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message126Key(), resourceCulture);
        }
        
        public static string Message127() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message127Key(), resourceCulture);
        }
        
        /// <summary>
        /// Wrapped in a Func&lt;string&gt;, Message128 still reads resourceCulture when invoked,
        /// not when wrapped, so the delegate follows later culture changes.
        /// </summary>
        public static string Message128() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message128Key(), resourceCulture);
        }
        
        public static string Message129() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message129Key(), resourceCulture);
        }
        
        public static string Message130() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message130Key(), resourceCulture);
        }
        
        public static string Message131() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message131Key(), resourceCulture);
        }
        
        public static string Message132() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message132Key(), resourceCulture);
        }
        
        public static string Message133() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message133Key(), resourceCulture);
        }
        
        /// <summary>
        /// Because ResourceStrings2 is partial, all its declarations form one class, so a second
        /// parameterless Message134 in any of them is a duplicate-member compile error.
        /// </summary>
        public static string Message134() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message134Key(), resourceCulture);
        }
        
        public static string Message135() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message135Key(), resourceCulture);
        }
        
        /// <summary>
        /// Reading Message136 in a static field initializer captures its text once, for the culture
        /// at that moment; later changes to resourceCulture would not reach that field.
        /// </summary>
        public static string Message136() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message136Key(), resourceCulture);
        }
        
        public static string Message137() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message137Key(), resourceCulture);
        }
        
        public static string Message138() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message138Key(), resourceCulture);
        }
        
        public static string Message139() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message139Key(), resourceCulture);
        }
        
        /// <summary>
        /// The result of Message140 can differ between two runs without any code change, since it
        /// depends on what ResourceManager holds and on the culture set at run time.
        /// </summary>
        public static string Message140() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message140Key(), resourceCulture);
        }
        
        public static string Message141() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message141Key(), resourceCulture);
        }
        
        public static string Message142() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message142Key(), resourceCulture);
        }
        
        public static string Message143() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message143Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message144 goes through the same ResourceManager as every other accessor here, so
        /// replacing that manager redirects this message and the rest in one step.
        /// </summary>
        public static string Message144() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message144Key(), resourceCulture);
        }
        
        public static string Message145() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message145Key(), resourceCulture);
        }
        
        /// <summary>
        /// The key call takes no arguments, so every caller of Message146 asks for the same key,
        /// subject only to what Message146Key returns.
        /// </summary>
        public static string Message146() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message146Key(), resourceCulture);
        }
        
        public static string Message147() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message147Key(), resourceCulture);
        }
        
        public static string Message148() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message148Key(), resourceCulture);
        }
        
        public static string Message149() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message149Key(), resourceCulture);
        }
        
        public static string Message150() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message150Key(), resourceCulture);
        }
        
        public static string Message151() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message151Key(), resourceCulture);
        }
        
        public static string Message152() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message152Key(), resourceCulture);
        }
        
        public static string Message153() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message153Key(), resourceCulture);
        }
        
        /// <summary>
        /// Inside string interpolation, as in $"{Message154()}", the lookup runs at the moment the
        /// interpolated string is built.
        /// </summary>
        public static string Message154() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message154Key(), resourceCulture);
        }
        
        public static string Message155() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message155Key(), resourceCulture);
        }
        
        public static string Message156() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message156Key(), resourceCulture);
        }
        
        public static string Message157() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message157Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message158 and Message185 use the same three digits in a different order; each calls the
        /// key method with its own digits, 158 here.
        /// </summary>
        public static string Message158() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message158Key(), resourceCulture);
        }
        
        public static string Message159() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message159Key(), resourceCulture);
        }
        
        /// <summary>
        /// Inlining the body of Message160 at a call site would give the same result, since the
        /// method adds no state, checks or conversion of its own.
        /// </summary>
        public static string Message160() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message160Key(), resourceCulture);
        }
        
        public static string Message161() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message161Key(), resourceCulture);
        }
        
        public static string Message162() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message162Key(), resourceCulture);
        }
        
        public static string Message163() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message163Key(), resourceCulture);
        }
        
        public static string Message164() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message164Key(), resourceCulture);
        }
        
        public static string Message165() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message165Key(), resourceCulture);
        }
        
        public static string Message166() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message166Key(), resourceCulture);
        }
        
        public static string Message167() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message167Key(), resourceCulture);
        }
        
        /// <summary>
        /// The key method's name differs from Message168 only by the Key suffix, so a search for
        /// 168 finds both halves of the pairing at once.
        /// </summary>
        public static string Message168() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message168Key(), resourceCulture);
        }
        
        public static string Message169() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message169Key(), resourceCulture);
        }
        
        public static string Message170() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message170Key(), resourceCulture);
        }
        
        public static string Message171() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message171Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message172 does not pick its key by culture: a culture change leaves the key from
        /// Message172Key the same and alters only which translation the lookup returns.
        /// </summary>
        public static string Message172() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message172Key(), resourceCulture);
        }
        
        public static string Message173() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message173Key(), resourceCulture);
        }
        
        public static string Message174() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message174Key(), resourceCulture);
        }
        
        public static string Message175() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message175Key(), resourceCulture);
        }
        
        /// <summary>
        /// A call to Message176 that throws leaves resourceCulture unchanged, since the accessor
        /// never writes it.
        /// </summary>
        public static string Message176() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message176Key(), resourceCulture);
        }
        
        public static string Message177() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message177Key(), resourceCulture);
        }
        
        public static string Message178() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message178Key(), resourceCulture);
        }
        
        public static string Message179() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message179Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message180 passes its key without checking it for null or empty; such values would go to
        /// GetString unchanged.
        /// </summary>
        public static string Message180() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message180Key(), resourceCulture);
        }
        
        public static string Message181() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message181Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message182 is reached only through its name; nothing here maps numbers to accessors, so
        /// code cannot select it by the value 182 at run time.
        /// </summary>
        public static string Message182() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message182Key(), resourceCulture);
        }
        
        public static string Message183() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message183Key(), resourceCulture);
        }
        
        /// <summary>
        /// The text from Message184 depends on the culture, so comparing it against fixed literals
        /// in code would stop matching once resourceCulture changes.
        /// </summary>
        public static string Message184() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message184Key(), resourceCulture);
        }
        
        public static string Message185() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message185Key(), resourceCulture);
        }
        
        public static string Message186() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message186Key(), resourceCulture);
        }
        
        public static string Message187() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message187Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message188 stays valid even if the key text behind Message188Key changes, since the
        /// accessor never spells out the key; only the method name must remain.
        /// </summary>
        public static string Message188() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message188Key(), resourceCulture);
        }
        
        public static string Message189() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message189Key(), resourceCulture);
        }
        
        /// <summary>
        /// In an expression such as Message190() ?? fallback, the fallback applies only when
        /// GetString yields null; this accessor supplies no default of its own.
        /// </summary>
        public static string Message190() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message190Key(), resourceCulture);
        }
        
        public static string Message191() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message191Key(), resourceCulture);
        }
        
        /// <summary>
        /// resourceCulture is named directly here, so renaming that member means updating every
        /// accessor body, Message192 included.
        /// </summary>
        public static string Message192() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message192Key(), resourceCulture);
        }
        
        public static string Message193() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message193Key(), resourceCulture);
        }
        
        /// <summary>
        /// ResourceManager is likewise named directly in Message194; a rename of it has to reach
        /// every accessor body in this class.
        /// </summary>
        public static string Message194() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message194Key(), resourceCulture);
        }
        
        public static string Message195() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message195Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message196 behaves exactly like Message001 except for the key method it calls.
        /// </summary>
        public static string Message196() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message196Key(), resourceCulture);
        }
        
        public static string Message197() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message197Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message198 is static, so it cannot be overridden or hidden per instance; every caller
        /// reaches this one body.
        /// </summary>
        public static string Message198() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message198Key(), resourceCulture);
        }
        
        public static string Message199() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message199Key(), resourceCulture);
        }
        
        public static string Message200() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message200Key(), resourceCulture);
        }
        
        public static string Message201() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message201Key(), resourceCulture);
        }
        
        /// <summary>
        /// Passing Message202() as an argument to another method runs the lookup before that method
        /// starts, since C# evaluates arguments before the call.
        /// </summary>
        public static string Message202() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message202Key(), resourceCulture);
        }
        
        public static string Message203() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message203Key(), resourceCulture);
        }
        
        public static string Message204() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message204Key(), resourceCulture);
        }
        
        public static string Message205() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message205Key(), resourceCulture);
        }
        
        public static string Message206() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message206Key(), resourceCulture);
        }
        
        public static string Message207() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message207Key(), resourceCulture);
        }
        
        /// <summary>
        /// Moving Message208 elsewhere in the class does not change its behaviour, since the order
        /// in which methods are declared has no effect in C#.
        /// </summary>
        public static string Message208() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message208Key(), resourceCulture);
        }
        
        public static string Message209() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message209Key(), resourceCulture);
        }
        
        /// <summary>
        /// resourceCulture is passed by value, so whatever GetString does with its parameter cannot
        /// change the member that the next accessor call reads.
        /// </summary>
        public static string Message210() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message210Key(), resourceCulture);
        }
        
        public static string Message211() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message211Key(), resourceCulture);
        }
        
        /// <summary>
        /// The return type is string, so the lookup is synchronous: Message212 hands back finished
        /// text, not a pending task.
        /// </summary>
        public static string Message212() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message212Key(), resourceCulture);
        }
        
        public static string Message213() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message213Key(), resourceCulture);
        }
        
        public static string Message214() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message214Key(), resourceCulture);
        }
        
        public static string Message215() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message215Key(), resourceCulture);
        }
        
        public static string Message216() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message216Key(), resourceCulture);
        }
        
        /// <summary>
        /// Message217 closes the numbered run; continuing it means adding Message218 here together
        /// with Message218Key on Localization2.ResourceStrings.
        /// </summary>
        public static string Message217() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Message217Key(), resourceCulture);
        }
    }
}
