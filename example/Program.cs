// Does EA's part for the add-in: fills an EA stand-in repository from the arguments, creates Main
// as EA does through COM, calls it as EA does while the user works, and prints what came back.
using System;
using System.Linq;
using EA;
using ReqViewAddin;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        // Models is set to a non-null collection so the repository counts as having an open
        // project, since reading Models on a repository without one throws.
        var repo = new Repository { Models = new Collection() };
        IMain addin = new ReqViewAddin.Main();
        // FirstOrDefault gives null for no arguments, so an empty command line falls through to
        // the usage message and exit code 2.
        if (args.FirstOrDefault() == "menu")
        {
            var package = args.Length > 1 && args[1] == "--package";
            // The flag counts only as the second argument, and the link is whatever follows it;
            // for example "menu --package x" gives package true and link "x", while "menu" alone
            // gives a null link.
            var link = args.Skip(package ? 2 : 1).FirstOrDefault();
            var element = new Element();
            if (link != null)
            {
                element.TaggedValues.Add(new TaggedValue { Name = ReqViewAddin.Main.RvUrlAttr, Value = link });
            }
            // GetTreeSelectedItem reports otPackage for a Package and otElement for an Element, so
            // the flag decides which kind of selection the add-in sees.
            repo.TreeSelectedItem = package ? new Package { Element = element } : element;

            // EA_Connect comes before every other add-in call, matching the order the host uses.
            addin.EA_Connect(repo);
            var item = addin.EA_GetMenuItems(repo, "TreeView", "");
            Console.WriteLine("menu items: " + item);
            bool enabled = false, isChecked = false;
            // enabled starts false and is reported only as the add-in leaves it through the ref
            // argument.
            addin.EA_GetMenuState(repo, "TreeView", "", (string)item, ref enabled, ref isChecked);
            Console.WriteLine("enabled: " + enabled);
            if (enabled)
            {
                addin.EA_MenuClick(repo, "TreeView", "", (string)item);
            }
        }
        else if (args.FirstOrDefault() == "edit" && args.Length >= 3)
        {
            // The optional fourth argument becomes the Detail of the tag's property type; without
            // it PropertyTypes stays empty.
            if (args.Length > 3)
            {
                repo.PropertyTypes.Add(new PropertyType { Tag = args[1], Detail = args[3] });
            }
            // Both strings go in by ref and are printed afterwards, so any change the add-in makes
            // shows in the output.
            string value = "", notes = args[2];

            addin.EA_Connect(repo);
            addin.EA_OnElementTagEdit(repo, 1, args[1], ref value, ref notes);
            Console.WriteLine("value: " + value);
            Console.WriteLine("notes: " + notes);
        }
        else
        {
            Console.Error.WriteLine("usage: Example menu [--package] [link]\n       Example edit <tag> <notes> [detail]");
            return 2;
        }
        // Only the two handled commands reach EA_Disconnect, because the usage path has already
        // returned.
        addin.EA_Disconnect();
        return 0;
    }
}
