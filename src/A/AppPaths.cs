using System;
using System.IO;

namespace A
{
    /// <summary>
    /// Paths of the program's data files, read by the catalogues. The user's
    /// data folder lies in the local application data folder under the product's name (055's hidden string);
    /// the built-in catalogues lie beside the plug-in's assembly. Each file is named after its own field, or after
    /// the entities it holds where two fields differ only in case. The fields are plain static strings, so a test can point them at a folder
    /// of its own before the first use.
    /// </summary>
    public static class AppPaths
    {
        private static readonly string InstallFolder = Path.GetDirectoryName(typeof(AppPaths).Assembly.Location) ?? string.Empty;

        /// <summary>The user's data folder: user profiles, the applied-migration journal, profile drawings.</summary>
        public static string b = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Strings.StringDecoder.GetProductName());

        /// <summary>The user's profiles (JSON), in the user's data folder.</summary>
        public static string C = Path.Combine(b, nameof(C));

        /// <summary>The built-in profile catalogue (BSON).</summary>
        public static string d = Path.Combine(InstallFolder, nameof(d));

        /// <summary>The folder of the grating preset's preview schemes beside the plug-in (046), ending with the separator.</summary>
        public static string BMC = Path.Combine(InstallFolder, nameof(BMC)) + Path.DirectorySeparatorChar;

        /// <summary>006's folder of the railing dialogs' preview documents (a file name is appended to it).</summary>
        public static string Ba() => Path.Combine(InstallFolder, nameof(Ba)) + Path.DirectorySeparatorChar;

        /// <summary>006's folder of the railing's part fragments beside the plug-in (the step part's file is appended to it), ending with the separator.</summary>
        public static string GetFragmentsFolder() => Path.Combine(InstallFolder, nameof(GetFragmentsFolder)) + Path.DirectorySeparatorChar;

        /// <summary>The railing's step part's file name (hidden: its own name).</summary>
        public static string GetStepFileName() => nameof(GetStepFileName);

        /// <summary>The same folder of the railing's part fragments as the path builder names it (it places its interference-check part from there).</summary>
        public static string BG() => GetFragmentsFolder();

        /// <summary>The user's profiles as BSON, in the user's data folder.</summary>
        public static string E = Path.Combine(b, nameof(E));

        /// <summary>The built-in stair catalogue (BSON).</summary>
        public static string e = Path.Combine(InstallFolder, nameof(e));

        /// <summary>The built-in connection catalogues (BSON): angle connections, rod profiles, shear plates, connection plates.</summary>
        public static string J = Path.Combine(InstallFolder, nameof(Model.AngleConnection));

        public static string j = Path.Combine(InstallFolder, nameof(Model.MetalRodProfile));

        public static string K = Path.Combine(InstallFolder, nameof(Model.ShearPlate));

        public static string i = Path.Combine(InstallFolder, nameof(Model.ConnectionPlate));

        /// <summary>The favourites: one subfolder per store name, in the user's data folder.</summary>
        /// <summary>The user's data folder of the favourites (one subfolder per store name).</summary>
        public static string I = Path.Combine(b, nameof(I));

        /// <summary>The folder the railings' path settings point at by default (006's SettingsStore), in the user's data folder.</summary>
        public static string H = Path.Combine(b, nameof(H));

        /// <summary>The railings' path settings (JSON), in that folder (006's SettingsStore creates the folder before writing it).</summary>
        public static string h = Path.Combine(H, nameof(h));
    }
}
