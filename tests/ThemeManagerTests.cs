/*
 * Checks ThemeManager's theme catalog: that GetThemes matches the ThemeMap keys, that a new
 * manager starts on the default theme, and that the assembly embeds a compiled dictionary and a
 * thumbnail for each listed theme.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Xunit;

namespace TALTAVIO.WPFThemes.Tests {
    public class ThemeManagerTests {
        [Fact]
        public void GetThemesListsTheMapKeysOnce() {
            List<string> keys = ThemeManager.ThemeMap.Keys.ToList();
            Assert.Equal(13, keys.Count);
            // Assert.Equal on sequences also compares order, so GetThemes must list keys in map
            // order.
            Assert.Equal(keys, ThemeManager.GetThemes());
            // A second read of the filled map adds nothing.
            Assert.Equal(13, ThemeManager.ThemeMap.Count);
        }

        [Fact]
        public void NewManagerReportsTheDefaultTheme() {
            ThemeManager manager = new ThemeManager();
            // Pins the literal name, so changing DefaultTheme fails here.
            Assert.Equal("ShinyDarkGreen", manager.Theme);
            Assert.Equal(ThemeManager.DefaultTheme, manager.Theme);
            Assert.Contains(manager.Theme, ThemeManager.GetThemes());
        }

        [Fact]
        public void AssemblyHoldsEveryThemeDictionaryAndThumbnail() {
            // WPF stores compiled XAML as .baml under lower-cased paths.
            HashSet<string> names = new HashSet<string>();
            // The g.resources stream is where WPF puts the assembly's compiled XAML and images.
            using (ResourceReader reader = new ResourceReader(typeof(ThemeManager).Assembly
                .GetManifestResourceStream("TALTAVIO.WPFThemes.g.resources"))) {
                foreach (DictionaryEntry entry in reader) {
                    names.Add((string)entry.Key);
                }
            }
            foreach (string theme in ThemeManager.GetThemes()) {
                // For example, ShinyDarkGreen must appear as shinydarkgreen/theme.baml and
                // shinydarkgreen/resource/shinydarkgreen.png.
                string name = theme.ToLowerInvariant();
                Assert.Contains(name + "/theme.baml", names);
                Assert.Contains(name + "/resource/" + name + ".png", names);
            }
        }
    }
}
