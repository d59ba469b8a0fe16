// The example host: does the host's part of the start and no more.
using System;
using System.IO;
using System.Linq;
using TFlex;

namespace ExampleHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The host has a main window with a ribbon before it loads plug-ins.
            Application.ActiveMainWindow = new MainWindow();

            // Load: create the plug-in's factory and ask it for the plug-in.
            PluginFactory factory = new Plugins.PluginFactoryEntry();
            Plugin plugin = factory.CreateInstance();
            Console.WriteLine("plug-in: " + factory.ID);

            // Start-up, in the host's order.
            plugin.Initialize();
            // The first start asks (a message box) whether to check for updates automatically: the user closes it.
            using (var user = new System.Windows.Forms.Timer { Interval = 100 })
            {
                user.Tick += (sender, e) =>
                {
                    foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                    {
                        Console.WriteLine("first start: the update question closed");
                        form.Close();
                    }
                };
                user.Start();
                plugin.SessionInitialized(new SessionInitializedEventArgs());
            }
            plugin.CreateTools();

            foreach (RibbonTab tab in Application.ActiveMainWindow.RibbonBar.Tabs)
            {
                Console.WriteLine("ribbon tab: " + tab.Caption + " " + tab.GUID);
                foreach (RibbonGroup group in tab.Groups)
                {
                    Console.WriteLine("  group: " + group.Caption);
                    foreach (int id in group.Buttons)
                        Console.WriteLine("    command " + id + ": " + (plugin.Commands.TryGetValue(id, out var c) ? c.Caption : "?"));
                }
            }
            foreach (var menu in Application.ActiveMainWindow.PluginMenus)
            {
                Console.WriteLine("menu: " + menu.Key);
                foreach (Menu sub in menu.Value.SubMenus)
                {
                    Console.WriteLine("  " + sub.Caption);
                    foreach (var item in sub.Items)
                        Console.WriteLine("    " + item.Key + ": " + item.Value);
                }
            }
            Console.WriteLine("commands registered: " + plugin.Commands.Count);

            // Open a document and run the commands by id as the host does: a disabled command does not run.
            var document = Application.NewDocument();
            // The command ids: the one given on the command line, else the registered ones, else 1.
            var ids = plugin.Commands.Keys.ToList();
            if (args.Length > 0 && int.TryParse(args[0], out var requested)) ids = new[] { requested }.ToList();
            if (ids.Count == 0) ids.Add(1);
            foreach (int id in ids)
                Console.WriteLine("run command " + id + ": " + (plugin.RunCommand(document, id) ? "ran" : "disabled, not run"));

            plugin.Exit();
            Console.WriteLine("exited");
            return 0;
        }
    }
}
