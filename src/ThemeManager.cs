/*
 * Lists a fixed set of WPF themes, builds preview items with thumbnails for them, and swaps the
 * application's resources to a chosen theme. ThemeMap is a shared static table keyed by theme
 * folder name, with display names as values; ThemePreviews and GetThemes both read it. GetImage
 * and GetThemeResourceDictionary build relative URIs from a key, so each key must match a folder
 * in the assembly. ApplyTheme and ForceToApplyTheme need Application.Current to exist.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
namespace TALTAVIO.WPFThemes {
    public class ThemeManager {
        List<ThemePreviewItem> themePreviews = null;
        public List<ThemePreviewItem> ThemePreviews {
            get {
                if (themePreviews == null) {
                    themePreviews = new List<ThemePreviewItem>();
                }
                // The list is filled only while empty, so each ThemeManager instance builds it and
                // loads the thumbnails once, in ThemeMap's enumeration order.
                if (themePreviews.Count < 1) {
                    foreach (KeyValuePair<string, string> kvp in ThemeMap) {
                        themePreviews.Add(
                            new ThemePreviewItem {
                                DisplayName = kvp.Value,
                                ThemeName = kvp.Key,
                                ThumbnailImage = GetImage(kvp.Key),
                            }
                        );
                    }
                }
                return themePreviews;
            }
        }
        BitmapImage GetImage(string name) {
            // For example, "ShinyBlue" becomes
            // "/TALTAVIO.WPFThemes;component/ShinyBlue/Resource/ShinyBlue.png".
            string uri = string.Format(
                "/TALTAVIO.WPFThemes;component/{0}/Resource/{0}.png",
                name);

            return new BitmapImage(
                new Uri(uri, UriKind.Relative));
        }

        static Dictionary<string, string> themeMap;
        public static Dictionary<string, string> ThemeMap {
            get {
                if (themeMap == null) {
                    themeMap = new Dictionary<string, string>();
                }

                // The map is static and filled only while empty; this guard also keeps Add from
                // throwing on a duplicate key when the getter runs again.
                if (themeMap.Count < 1) {
                    themeMap.Add("ExpressionDark", "Expression Dark");
                    themeMap.Add("ExpressionLight", "Expression Light");
                    themeMap.Add("ShinyBlue", "Shiny Blue");
                    themeMap.Add("ShinyDarkGreen", "Shiny DarkGreen");
                    themeMap.Add("BureauBlack", "Bureau Black");
                    themeMap.Add("DavesGlossyControls", "DavesGlossyControls");
                    themeMap.Add("RainierPurple", "RainierPurple");
                    themeMap.Add("RainierOrange", "RainierOrange");
                    themeMap.Add("RainierRadialBlue", "RainierRadialBlue");
                    themeMap.Add("ShinyDarkPurple", "ShinyDarkPurple");
                    themeMap.Add("ShinyDarkTeal", "ShinyDarkTeal");
                    themeMap.Add("ShinyRed", "ShinyRed");
                    themeMap.Add("WhistlerBlue", "WhistlerBlue");
                }

                return themeMap;
            }
        }

        public static ResourceDictionary GetThemeResourceDictionary(string theme) {
            // A null name returns null without loading anything. The as cast also gives null when
            // the loaded XAML's root is not a ResourceDictionary. An unresolvable name makes
            // LoadComponent throw instead.
            if (theme != null) {
                string themeUri =
                    string.Format("/TALTAVIO.WPFThemes;component/{0}/Theme.xaml", theme);
                return Application.LoadComponent(new Uri(themeUri, UriKind.Relative)) as ResourceDictionary;
            }
            return null;
        }

        public static string[] GetThemes() {
            // The array is sized from the key count and filled in the dictionary's enumeration
            // order.
            string[] ret = new string[ThemeMap.Keys.Count];
            int i = 0;
            foreach (KeyValuePair<string, string> theme in ThemeMap) {
                ret[i++] = theme.Key;
            }

            return ret;
        }

        public static void ForceToApplyTheme(string themeName) {
            try {
                ResourceDictionary newTheme = GetThemeResourceDictionary(themeName);
                if (newTheme != null) {
                    // Clear runs only after a theme has loaded, so a failed load leaves the
                    // current resources in place. It removes every merged dictionary, not just one
                    // added here.
                    Application.Current.Resources.MergedDictionaries.Clear();
                    Application.Current.Resources.MergedDictionaries.Add(newTheme);
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// False means only a null name or a non-dictionary root; load errors propagate as
        /// exceptions.
        /// </summary>
        public static bool ApplyTheme(string theme) {
            ResourceDictionary newTheme = GetThemeResourceDictionary(theme);
            if (newTheme != null) {
                Application.Current.Resources.MergedDictionaries.Clear();
                Application.Current.Resources.MergedDictionaries.Add(newTheme);
                return true;
            }
            return false;
        }

        public static string DefaultTheme {
            get { return "ShinyDarkGreen"; }
        }

        string theme;
        public virtual string Theme {
            get {
                // This falls back to the default name and caches it, but does not apply that
                // theme.
                if (string.IsNullOrEmpty(theme))
                    theme = DefaultTheme;
                return theme;
            }
            set {
                // The field changes only after a successful apply. For example, setting null
                // leaves the previous name.
                if (ApplyTheme(value)) {
                    theme = value;
                }
            }
        }
    }

    /// <summary>
    /// Binds one ThemeMap entry to its display name and thumbnail for listing.
    /// </summary>
    public sealed class ThemePreviewItem {
        public string DisplayName { get; set; }
        public string ThemeName { get; set; }
        public BitmapImage ThumbnailImage { get; set; }
    }
}
