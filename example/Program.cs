/*
 * Builds a one-window WPF app that lists the ThemeManager's theme previews and switches the
 * manager's theme whenever the user picks a row.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TALTAVIO.WPFThemes;
namespace Example {
    public static class Program {
        /// <summary>
        /// WPF requires the UI thread to be single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main() {
            Application app = new Application();
            ThemeManager manager = new ThemeManager();
            manager.Theme = ThemeManager.DefaultTheme;

            // One row per theme; picking a row applies that theme.
            ListBox picker = new ListBox {
                ItemsSource = manager.ThemePreviews,
                DisplayMemberPath = "DisplayName",
            };
            picker.SelectionChanged += (sender, e) => {
                ThemePreviewItem item = (ThemePreviewItem)picker.SelectedItem;
                manager.Theme = item.ThemeName;
            };

            // Run blocks until the window closes.
            app.Run(new Window { Title = "Themes", Content = picker });
        }
    }
}
